/*
 * Drives the color step of an order. The player picks one of four colors, and the choice is stored
 * in GameManager as Color_No (1 to 4) and as ShapeColor. The player then triggers the machine,
 * which plays the matching particle and, three seconds later, unlocks the Patren button. Start
 * resets Color_No to 0, and Play_Particle does nothing while it stays 0, so the machine cannot run
 * before Select has been called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Color_Selection : MonoBehaviour {
	public GameObject Button;
	public GameObject Colors;
	public GameObject Handle3;
	public GameObject Patren;
	public GameObject Colors_Material;
	public GameObject Indicator;
	public GameObject Shapes;
	public GameObject Ghaz;
	public GameObject Water3;
	public GameObject Belt;
	
	/// <summary>
	/// Button stays disabled until something else enables it, and the star particle is drawn above
	/// the four color particles (sorting order 4 against 3).
	/// </summary>
	void Start () 
	{ Button.GetComponent<tk2dButton>().enabled = false; 
	GameObject.Find("Particle_Star").renderer.sortingOrder = 4;
	  GameManager.Instance.Color_No = 0;
	 GameObject.Find("Particle_Green").renderer.sortingOrder = 3;
	 GameObject.Find("Particle_Red").renderer.sortingOrder = 3; 
	 GameObject.Find("Particle_Yellow").renderer.sortingOrder = 3;            
	 GameObject.Find("Particle_Purple").renderer.sortingOrder = 3;             
	}
	void Click_Color()
	{
		GameObject.Find("Btn_Click3").audio.Play();
		iTween.ScaleTo(Colors, iTween.Hash("x",0.8f,"y",0.8f, "time", 0.3f,"easetype", iTween.EaseType.linear));
	}
	void Cross_Btn()
	{   
		iTween.ScaleTo(Colors, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
		
	}
	public enum ColorTypes
	{
		Green,Yellow,Purple,Red
	}
	
	/// <summary>
	/// Maps 1 to Green, 2 to Yellow, 3 to Purple and 4 to Red, the same numbering
	/// Orders.ColorSelection uses, so a match needs the same digit. Any other value still
	/// overwrites Color_No but leaves the sprite and ShapeColor unchanged.
	/// </summary>
	void Select(int value)
	{
		GameManager.Instance.Color_No = value;
		switch(value)
		{
			case 1:
			Colors_Material.GetComponent<tk2dSprite>().SetSprite("green");
			GameManager.Instance.ShapeColor = "Green";
			
			break;
			case 2:
			Colors_Material.GetComponent<tk2dSprite>().SetSprite("yellow");
			GameManager.Instance.ShapeColor = "Yellow";
			break;
			
			case 3:
			Colors_Material.GetComponent<tk2dSprite>().SetSprite("purple");
			GameManager.Instance.ShapeColor = "Purple";
			break;
			
			case 4:
			Colors_Material.GetComponent<tk2dSprite>().SetSprite("red");
			GameManager.Instance.ShapeColor = "Red";
			break;
		}
		// Handle3 only becomes usable once a color is chosen, and Play_Particle disables it again.
		Handle3.GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(Colors, iTween.Hash("x",0f,"y",0f, "time", 0.3f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Indicator, iTween.Hash("x",-4.46077f,"y",0.5296742f, "time", 0.5f,"easetype", iTween.EaseType.linear));
		
		
	}
	
	void Play_Particle()
	{    if(GameManager.Instance.Color_No > 0){
		Shapes.GetComponent<tk2dSpriteAnimator>().Play();
	 	Belt.GetComponent<tk2dSpriteAnimator>().Play();
		iTween.MoveTo(Ghaz,iTween.Hash("y",0.2f, "time", 0.1f,"easetype", iTween.EaseType.linear,"Looptype","pingpong"));  
	iTween.ScaleTo(Water3, iTween.Hash("x",0f,"y",0f, "time", 3f,"easetype", iTween.EaseType.linear));
GameObject.Find("Machine_Sound").audio.Play();
GameObject.Find("Btn_Click4").audio.Play();
GameObject.Find("Color_Sound").audio.Play();
        // Both buttons are disabled so the sequence cannot be started a second time while it runs.
        Button.GetComponent<tk2dButton>().enabled = false;
		Handle3.GetComponent<tk2dButton>().enabled = false; 
        if(GameManager.Instance.Color_No==1)
        {
          GameObject.Find("Particle_Green").particleSystem.Play();
        }
        else if(GameManager.Instance.Color_No==2)
        {
          GameObject.Find("Particle_Yellow").particleSystem.Play();
        }
		else if(GameManager.Instance.Color_No==3)
        {
          GameObject.Find("Particle_Purple").particleSystem.Play();
        } 
		else if(GameManager.Instance.Color_No==4)
        {
          GameObject.Find("Particle_Red").particleSystem.Play();
        }
		iTween.ScaleTo(Colors_Material, iTween.Hash("x",1f,"y",1f,"time", 2f,"delay",1f,"easetype", iTween.EaseType.linear));
		iTween.RotateTo(Handle3,iTween.Hash("z",240.9f,"time",0.6f, "easetype", iTween.EaseType.linear));
		// The 0.6 s delay equals the first turn's duration, so the handle first turns to 240.9
		// and, once that finishes, to 291.24.
		iTween.RotateTo(Handle3,iTween.Hash("z",291.24f,"time",0.6f,"delay",0.6f, "easetype", iTween.EaseType.linear));
       GameObject.Find("Particle_Star").particleSystem.Play(); 
		// Started by name, so renaming Enable_Patren breaks this call without any compile error.
		StartCoroutine("Enable_Patren");
	}}
	IEnumerator Enable_Patren()
	{
		 yield return new WaitForSeconds(3f); 
Patren.GetComponent<tk2dButton>().enabled = true; 
		iTween.MoveTo(Indicator, iTween.Hash("x",-0.8634636f,"y",0.5820116f, "time", 0.5f,"easetype", iTween.EaseType.linear));
		
		
	}
	
	
	
	void Update () { }
}
