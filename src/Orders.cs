/*
 * Draws a random order when the scene starts. A pattern sprite from p_1 to p_11 goes on Call_Rand,
 * which then swings back and forth. A shape sprite goes on Change_Sprite, with its row chosen by
 * GameManager.Instance.Level_Type. The pattern, shape name and color name are stored in
 * GameManager.Instance as initPattern, initShapeType and initShapeColor, and Patren_Selection
 * compares the player's choices against them. Check_Level_Type is public because
 * Patren_Selection.Reset calls it again to draw the next order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Orders : MonoBehaviour {

	public int Pattern_Call = 1;
	public int Last_Pattern;
	public GameObject Call_Rand;
	public GameObject Change_Sprite;
	public int Last_Val;
	/// <summary>
	/// Target z angle in degrees for Call_Rand's ping-pong rotation.
	/// </summary>
	public float rotate = 15;
	/// <summary>
	/// Column digit of the shape sprite name, from 1 to 4, which also decides the color.
	/// </summary>
	public int Object_Val =1;
	public int Object_Val2;
	public int Object_Val3;
	public List<Sprite> Mylist;
	public Sprite Mysprite;
	public List<Sprite> Mylist2;
	public Sprite Mysprite2;
	public List<Sprite> Mylist3;
	public Sprite Mysprite3;
		void Start () { 
		GameManager.Instance.Check_Color = 0;
		 
	 // Random.Range with int arguments excludes the upper bound, so this gives 1 to 11.
	 Pattern_Call = Random.Range(1,12);
		Call_Rand.GetComponent<tk2dSprite>().SetSprite("p_"+Pattern_Call);
		GameManager.Instance.initPattern =  "p_"+Pattern_Call;
	
	     

// With the pingpong loop type, Call_Rand turns to rotate degrees and back again in one-second
// legs, without stopping.
iTween.RotateTo(Call_Rand,iTween.Hash("z",rotate,"time",1f, "easetype", iTween.EaseType.linear,"looptype","pingpong"));
	Check_Level_Type();
		
	}
	/// <summary>
	/// Builds the sprite name as "item" + row + column, with the column Object_Val from 1 to 4 and
	/// the row taken from Level_Type. ColorSelection reads the same Object_Val, so each name always
	/// pairs with the same color. For Level_Type 4 and above the row is random and is also stored
	/// in Level_Selection.
	/// </summary>
	public void Check_Level_Type()
	{ 
		if(GameManager.Instance.Level_Type >=1 && GameManager.Instance.Level_Type <=3)
		{ 
			Object_Val = Random.Range(1,5); 
			 
			// The row is Level_Type minus 1, so 0 to 2 here: Level_Type 2 with Object_Val 3 gives
			// "item13", and ColorSelection(3) sets Purple.
			Change_Sprite.GetComponent<tk2dSprite>().SetSprite("item"+(GameManager.Instance.Level_Type-1)+Object_Val);
			GameManager.Instance.initShapeType = "item"+(GameManager.Instance.Level_Type-1)+Object_Val;
			ColorSelection(Object_Val);
		   
		}
        else if(GameManager.Instance.Level_Type ==4)
		{
			Object_Val = Random.Range(1,5); 
			
			 // The row is drawn from 1 to 4.
			 int Level_Type_4 =Random.Range(1,5); 
			 GameManager.Instance.Level_Selection = Level_Type_4;
			  Change_Sprite.GetComponent<tk2dSprite>().SetSprite("item"+(Level_Type_4)+Object_Val);
			  GameManager.Instance.initShapeType = "item"+(Level_Type_4)+Object_Val;
			  ColorSelection(Object_Val);
		   
		}
		else if(GameManager.Instance.Level_Type ==5)
		{
			Object_Val = Random.Range(1,5);  
			  
			  // The row is drawn from 1 to 5.
			  int Level_Type_5 =Random.Range(1,6); 
			  GameManager.Instance.Level_Selection = Level_Type_5;
			   Change_Sprite.GetComponent<tk2dSprite>().SetSprite("item"+(Level_Type_5)+Object_Val);
			   GameManager.Instance.initShapeType = "item"+(Level_Type_5)+Object_Val;
			   ColorSelection(Object_Val);
		   
		}
		else if(GameManager.Instance.Level_Type ==6)
		{ 
			Object_Val = Random.Range(1,5); 
			
			 // The row is drawn from 2 to 6.
			 int Level_Type_6 =Random.Range(2,7);
			 GameManager.Instance.Level_Selection = Level_Type_6;
			  Change_Sprite.GetComponent<tk2dSprite>().SetSprite("item"+(Level_Type_6)+Object_Val);
			  GameManager.Instance.initShapeType = "item"+(Level_Type_6)+Object_Val;
			  ColorSelection(Object_Val);
		   
		}
		else if(GameManager.Instance.Level_Type >=7 || GameManager.Instance.Level_Type <=9)
		{ 
			Object_Val = Random.Range(1,5);  
			 
			 // The row is drawn from 2 to 8.
			 int Level_Type_7 =Random.Range(2,9);
			 GameManager.Instance.Level_Selection = Level_Type_7;
			  Change_Sprite.GetComponent<tk2dSprite>().SetSprite("item"+(Level_Type_7)+Object_Val);
			  GameManager.Instance.initShapeType = "item"+(Level_Type_7)+Object_Val;
			  ColorSelection(Object_Val);
		   
		}
		
	}
	/// <summary>
	/// Maps column 1 to Green, 2 to Yellow, 3 to Purple and 4 to Red. Any other value leaves
	/// initShapeColor as it was.
	/// </summary>
	void ColorSelection(int value)
	{
		switch(value)
		{
			case 1:
			GameManager.Instance.initShapeColor = "Green";
			
			break;
			case 2:
			GameManager.Instance.initShapeColor = "Yellow";
			break;
			
			case 3:
			GameManager.Instance.initShapeColor = "Purple";
			break;
			
			case 4:
			GameManager.Instance.initShapeColor = "Red";
			break;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
