/*
 * Runs a timed two-handle sequence, with GameManager.Instance.Enable_Handles recording whether
 * Handle1 was used. Start locks both handles and unlocks Handle1 after 5 s. Clicking Handle1
 * flashes Water4 and unlocks Handle2 2 s later, and clicking Handle2 plays the water animations
 * and enables ButtonColor 2 s later. Indicator is tweened to a new spot at each stage, and escape
 * returns to scene 1.
 */
using UnityEngine;
using System.Collections;

public class Scene2 : MonoBehaviour {
	public GameObject Cell_Bg,Handle1,Handle2,Water3,ButtonColor,Indicator,Water4;
	
	
	// Use this for initialization
	void Start () {
		GameObject.Find("Particle_Star2").renderer.sortingOrder = 17;
		Water4.SetActive(false);
		iTween.ScaleTo(Indicator, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.spring, "looptype", "pingpong"));
		// A 4.6 s delay plus 0.5 s of travel lands Indicator at 5.1 s, just after Enable_Handle1
		// unlocks Handle1 at 5 s.
		iTween.MoveTo(Indicator, iTween.Hash("x", 2.951972f, "y", 2.65683f, "time",0.5f, "delay", 4.6f, "easetype", iTween.EaseType.linear));
		Handle2.GetComponent<tk2dButton>().enabled = false;
		Handle1.GetComponent<tk2dButton>().enabled = false;
		Handle2.GetComponent<BoxCollider>().enabled =false;
		
		GameManager.Instance.Enable_Handles = 0;
		iTween.RotateBy(Cell_Bg, iTween.Hash("z", -360f, "speed", 200f, "easetype", iTween.EaseType.linear));
		StartCoroutine("Enable_Handle1");
	}
	
	IEnumerator Enable_Handle1()
	{
		yield return new WaitForSeconds(5f);
		Handle1.GetComponent<tk2dButton>().enabled = true;
	}
	
	void Click_Handle1() 
    {	   
		Water4.SetActive(true);
		GameManager.Instance.Enable_Handles = 1;
		GameObject.Find("Btn_Click1").audio.Play();
		GameObject.Find("Pressure_Sound").audio.Play();
		Handle1.GetComponent<tk2dButton>().enabled = false;
		iTween.RotateBy(Handle1, iTween.Hash("z", -360f, "speed", 200f, "easetype", iTween.EaseType.linear));
		// Enable_Handle2 and Active_False run side by side, so Water4 hides after 0.5 s and
		// Handle2 unlocks after 2 s.
		StartCoroutine("Enable_Handle2");
		StartCoroutine("Active_False");
		
	}
	
	IEnumerator Enable_Handle2()
	{
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(Indicator, iTween.Hash("x", -1.064647f, "y", 2.173588f, "time", 0.5f,  "easetype", iTween.EaseType.linear));
		iTween.Stop(Handle1,"RotateBy");
		Handle2.GetComponent<tk2dButton>().enabled = true;
	    Handle2.GetComponent<BoxCollider>().enabled =true;
	}
	
	void Click_Handle2() 
    {
		GameObject.Find("Water_2").renderer.sortingOrder = 3;
		GameObject.Find("Water_2").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("Btn_Click2").audio.Play();
		GameObject.Find("Water_Sound").audio.Play();
		Handle2.GetComponent<tk2dButton>().enabled = false;
		Handle2.GetComponent<BoxCollider>().enabled = false;
		iTween.RotateTo(Handle2, iTween.Hash("z", 45.48f, "time", 0.8f, "easetype", iTween.EaseType.linear));
		// The second tween waits 0.8 s for the first, so Handle2 turns to 45.48 and then to 113.4
		// degrees about z over 1.6 s.
		iTween.RotateTo(Handle2, iTween.Hash("z", 113.4f, "time", 0.8f, "delay", 0.8f, "easetype", iTween.EaseType.linear));
		// Water3 plays only if Click_Handle1 has set the flag to 1 since Start reset it to 0.
		if(GameManager.Instance.Enable_Handles == 1)
		{
			Water3.renderer.sortingOrder = 6;
		    Water3.GetComponent<tk2dSpriteAnimator>().Play();
		}
		StartCoroutine("Enable_Btn");
		StartCoroutine("Stop_Water");
		
	}
	
	IEnumerator Active_False()
	{
		yield return new WaitForSeconds(0.5f);
		Water4.SetActive(false);
		
	}
	
	IEnumerator Stop_Water()
	{
		yield return new WaitForSeconds(2f);
		GameObject.Find("Water_2").renderer.sortingOrder = 0;
		GameObject.Find("Water_2").GetComponent<tk2dSpriteAnimator>().Stop();
	}
	
	IEnumerator Enable_Btn()
	{
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(Indicator, iTween.Hash("x", -3.753644f, "y", 0.7559577f, "time", 0.5f,  "easetype", iTween.EaseType.linear));
		ButtonColor.GetComponent<tk2dButton>().enabled = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("escape"))
		{
			Application.LoadLevel(1);
		  // These lines still run after the load call. A Level_Type up to 7 sets 100 and 8 or 9
		  // sets 120; 3 fits two ranges, both giving 100, and a value above 9 leaves Count_Time as
		  // it was.
		  if (GameManager.Instance.Level_Type <= 3) {
				GameManager.Instance.Count_Time = 100;
			}
			if (GameManager.Instance.Level_Type >= 3 && GameManager.Instance.Level_Type <= 7) {
				GameManager.Instance.Count_Time = 100;
			}
			if (GameManager.Instance.Level_Type >= 8 && GameManager.Instance.Level_Type <= 9) {
				GameManager.Instance.Count_Time = 120;
			}
		}
	}
}
