/*
 * Runs the pattern menu and checks the finished package against the order. Select_Pattern records
 * the chosen pattern and, 0.7 s later, sets the HandleMove flag on Arm1's animator. Change_Sprite2
 * puts that pattern on Wrapper and slides it away, and iTween calls Compare_Order when the move
 * ends. Compare_Order matches the player's ShapeType, ShapeColor and patternSelect against the
 * order's init values and shows a tick or a cross. Reset then puts the objects back and draws a
 * new order through Orders.Check_Level_Type.
 */
using UnityEngine;
using System.Collections;

public class Patren_Selection : MonoBehaviour {
	public GameObject Bg_Pattern;
	public GameObject Wrapper;
	public GameObject Packing;
	public GameObject Glob2;
	public tk2dTextMesh ItemText;
	public GameObject Ok;
	public GameObject Change_Shape;
	public GameObject Handle1;
	public GameObject Indicator;
	public GameObject Call_Rand;
	public GameObject Change_Sprite;
	public int Pattern_Call = 1;
	public int Object_Val =1;
	
	/// <summary>
	/// Clears the chosen pattern and the correct count, and keeps Packing's button off until
	/// Shape_Selection.Enable_Packing turns it on.
	/// </summary>
	void Start () {
		GameManager.Instance.Pattern_No = 0;
		GameManager.Instance.Count_Correct = 0;
			Packing.GetComponent<tk2dButton>().enabled = false;   
	}
	void Click_Pattern()
	{
		GameObject.Find("Btn_Click1").audio.Play();
	
	// Check_Camera is set to 1 while the menu opens and to 3 when it closes.
	GameManager.Instance.Check_Camera = 1;
		iTween.ScaleTo(Bg_Pattern, iTween.Hash("x",1f,"y",0.8f, "time", 0.3f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Indicator, iTween.Hash("y",5.868095f, "time", 0.5f,"easetype", iTween.EaseType.easeInBack));
	}
	void Cross_Btn()
	{
		GameManager.Instance.Check_Camera = 3;
		iTween.ScaleTo(Bg_Pattern, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// value is the pattern number. It forms the same "p_" + number name that Orders stores in
	/// initPattern, so the two strings compare directly.
	/// </summary>
	void Select_Pattern(int value)
	{
		GameManager.Instance.Check_Camera = 3;
		GameManager.Instance.Pattern_No = value;
		GameManager.Instance.patternSelect = "p_" + value;
		// Packing's button is switched off again, so it can't be pressed until Enable_Packing runs
		// on the next round.
		Packing.GetComponent<tk2dButton>().enabled = false; 
		iTween.ScaleTo(Bg_Pattern, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
		StartCoroutine("Hit");
	}
	IEnumerator Hit()
	{
		yield return new WaitForSeconds (0.7f);
		GameObject.Find("Arm1").GetComponent<Animator>().SetBool("HandleMove", true); 
		GameObject.Find("Hi_Sound").audio.Play();
	}
	public void Change_Sprite2()
	{
		Wrapper.GetComponent<tk2dSprite>().SetSprite("p_"+GameManager.Instance.Pattern_No);
		// After a 0.7 s delay and a 0.7 s move, iTween sends Compare_Order to this object, as
		// named by oncompletetarget.
		iTween.MoveTo(Wrapper, iTween.Hash("x",4f,"y",-0.8593708f,"time",0.7f,"delay",0.7f,"easetype", iTween.EaseType.linear,"onComplete","Compare_Order","oncompletetarget",this.gameObject));
	}

	
	void Compare_Order()
	{
		ComparesObject(GameManager.Instance.initShapeType,GameManager.Instance.initShapeColor,GameManager.Instance.initPattern,GameManager.Instance.ShapeType,GameManager.Instance.ShapeColor,GameManager.Instance.patternSelect);
		
	
	}
	/// <summary>
	/// All three strings must match exactly. For example, an order of item13, Purple, p_4 against a
	/// pick of item13, Purple, p_5 fails on the pattern. Both outcomes start Reset, but only a
	/// match raises Count_Correct and updates the item text.
	/// </summary>
	void ComparesObject(string initShape,string initColor,string initPattern,string selectShape,string selectColor,string selectPattern)
	{
		if(initColor==selectColor && initShape==selectShape && initPattern==selectPattern)
		{
			Ok.GetComponent<tk2dSprite>().SetSprite("Tick");
			GameManager.Instance.Count_Correct++;
			Ok.renderer.sortingOrder =5;
			StartCoroutine("Reset");  
			 GameObject.Find("Particle_Star2").particleSystem.Play(); 
			GameObject.Find("Particle_Sound").audio.Play();
			ItemText.text = "Item = "+ (GameManager.Instance.Count_Correct); 
		}			
		else
		{
			Ok.GetComponent<tk2dSprite>().SetSprite("Red-X-3");
			Ok.renderer.sortingOrder =5;
			GameObject.Find("Worry").renderer.sortingOrder = 8;
			GameObject.Find("OhNo_Sound").audio.Play();
			StartCoroutine("Reset");
		}	
	}
	/// <summary>
	/// After one second, moves Wrapper back to its start point and restores its plain sprite. It
	/// reparents Change_Shape from Wrapper back to Scene2, re-enables Handle1 and hides the tick or
	/// cross and Worry.
	/// </summary>
	IEnumerator Reset()
	{
		yield return new WaitForSeconds(1f);
		Wrapper.transform.position = new Vector2(-5.95f,-0.8593708f);
		Wrapper.GetComponent<tk2dSprite>().SetSprite("wrapper");
		Change_Shape.transform.parent = GameObject.Find("Scene2").transform;
		Change_Shape.transform.position = new Vector2(0.1141281f,-0.3040955f);
		Ok.renderer.sortingOrder =0; 
		Handle1.GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Worry").renderer.sortingOrder =0;
		
		   
		// The same 1 to 11 draw as in Orders.Start.
		Pattern_Call = Random.Range(1,12);
		Call_Rand.GetComponent<tk2dSprite>().SetSprite("p_"+Pattern_Call);
		GameManager.Instance.initPattern =  "p_"+Pattern_Call;
		
		// Needs an object named Scene2 that carries Orders. Check_Level_Type then writes new
		// values for initShapeType and initShapeColor.
		GameObject.Find("Scene2").GetComponent<Orders>().Check_Level_Type();
		
	}

	
	void Update () {
	

}
	
}
