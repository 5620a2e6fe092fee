/*
 * Drives the shape step of building a package. Start clears Shape_No and switches off the Shapes,
 * Patren and Packing buttons. Select_Shape sets the shape sprite from the chosen shape and the
 * stored Color_No, records it as GameManager.Instance.ShapeType, closes the menus and enables
 * Shapes. Move_Shape stops the machine, opens and closes the wings, and drops Change_Shape into
 * Wrapper, which then carries it forward. One second later, Enable_Packing turns on Packing.
 * Patren_Selection compares the ShapeType written here with the order's initShapeType.
 */
using UnityEngine;
using System.Collections;

public class Shape_Selection : MonoBehaviour {
	public GameObject Bg_Shapes;
	public GameObject Change_Shape;
	public GameObject Shapes;
	public GameObject Patren;
	public GameObject Packing;
	public GameObject Wrapper;
	public GameObject Wing1;
	public GameObject Wing2;
	public GameObject Indicator;
	public GameObject Colors_Material;
	public GameObject Water3;
	// Use this for initialization
	void Start () {
		GameManager.Instance.Shape_No = 0;
		Shapes.GetComponent<tk2dButton>().enabled = false; 
		Patren.GetComponent<tk2dButton>().enabled = false;
		Packing.GetComponent<tk2dButton>().enabled = false;
        
	}
	/// <summary>
	/// Opens the shape menu by scaling Bg_Shapes up, and shows Water3 at sorting order 0.
	/// </summary>
	void Click_Shapes()
	{ 
		Water3.renderer.sortingOrder = 0;
		iTween.ScaleTo(Water3, iTween.Hash("x",1f,"y",1f, "time", 0.3f,"easetype", iTween.EaseType.linear)); 
		GameObject.Find("Btn_Click5").audio.Play();
		iTween.ScaleTo(Bg_Shapes, iTween.Hash("x",1.2f,"y",1f, "time", 0.3f,"easetype", iTween.EaseType.linear));
	}
	void Cross_Btn()
	{ 
		iTween.ScaleTo(Bg_Shapes, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// A value from 1 to 9 picks row value minus 1, and Color_No supplies the column. This matches
	/// the "item" + row + column names that Orders builds: value 3 with Color_No 2 gives "item22".
	/// Any other value keeps the previous ShapeType, but the tweens and the button change below
	/// still run.
	/// </summary>
	void Select_Shape(int value)
	{ 
		GameManager.Instance.Shape_No = value;
		switch(value)
		{
		case 1:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item0"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item0"+GameManager.Instance.Color_No;

			break;
		case 2:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item1"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item1"+GameManager.Instance.Color_No;
			break;

		case 3:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item2"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item2"+GameManager.Instance.Color_No;
			break;

		case 4:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item3"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item3"+GameManager.Instance.Color_No;
			break;
		case 5:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item4"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item4"+GameManager.Instance.Color_No;
			break;
		case 6:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item5"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item5"+GameManager.Instance.Color_No;
			break;
		case 7:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item6"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item6"+GameManager.Instance.Color_No;
			break;
		case 8:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item7"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item7"+GameManager.Instance.Color_No;
			break;
		case 9:
			Change_Shape.GetComponent<tk2dSprite>().SetSprite("item8"+GameManager.Instance.Color_No);
			GameManager.Instance.ShapeType = "item8"+GameManager.Instance.Color_No;
			break;
		}
		
		// Closes both menus and enables Shapes only after a shape sprite has been set.
		iTween.ScaleTo(Colors_Material, iTween.Hash("x",0f,"y",0f, "time", 0.7f,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Bg_Shapes, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
		Shapes.GetComponent<tk2dButton>().enabled = true; 
		iTween.MoveTo(Wrapper, iTween.Hash("x",0.03820753f,"y",-0.8593708f, "time", 0.7f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Indicator, iTween.Hash("x",-0.5792795f,"y",-0.6020884f, "time", 0.5f,"easetype", iTween.EaseType.linear));
		
	}
	/// <summary>
	/// Stops Ghaz's MoveTo tween and puts Ghaz back at a fixed local position. It stops the Shapes
	/// animation and switches off Shapes and Patren while the shape moves.
	/// </summary>
	void Move_Shape()
	{ 
		GameObject.Find("Machine_Sound").audio.Stop();
	    GameObject.Find("Ghaz").transform.localPosition = new Vector2(3.069076f,-0.7919328f);
		iTween.Stop(GameObject.Find("Ghaz"),"MoveTo");
		Shapes.GetComponent<tk2dSpriteAnimator>().Stop(); 
		Shapes.GetComponent<tk2dButton>().enabled = false; 
		Patren.GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Btn_Click3").audio.Play(); 
		
		// The wings open over 0.5 s. The two delayed tweens below turn them back once that opening
		// has finished.
		iTween.RotateTo(Wing1,iTween.Hash("z",90.67f,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Wing2,iTween.Hash("z",268.9f,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Change_Shape, iTween.Hash("x",0.07952153f,"y",-1.211264f,"time",0.7f, "easetype", iTween.EaseType.linear));
		// Once Change_Shape is a child of Wrapper, it follows Wrapper's later moves.
		// Patren_Selection.Reset moves it back under Scene2.
		Change_Shape.transform.parent = Wrapper.transform;
		iTween.RotateTo(Wing1,iTween.Hash("z",58.02999f,"time",0.5f,"delay",0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(Wing2,iTween.Hash("z",304.8f,"time",0.5f,"delay",0.5f, "easetype", iTween.EaseType.linear));
		
		// Starts after 0.7 s, when the shape's 0.7 s drop has finished.
		iTween.MoveTo(Wrapper, iTween.Hash("x",1.61f,"y",-0.8593708f,"time",0.7f,"delay",0.7f,"easetype", iTween.EaseType.linear));
		
		StartCoroutine("Enable_Packing");
	}
	/// <summary>
	/// After one second, Packing becomes pressable and Indicator moves to its next position.
	/// </summary>
	IEnumerator Enable_Packing()
	{
		yield return new WaitForSeconds(1f);
		Packing.GetComponent<tk2dButton>().enabled = true;
		
		iTween.MoveTo(Indicator, iTween.Hash("x",0.3320506f,"y",1.868095f, "time", 0.5f,"easetype", iTween.EaseType.linear));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

}
