/*
 * Builds the level-select screen from saved PlayerPrefs values and starts the chosen level. Start
 * shows the running total out of 27 and lights up to three stars per level from the keys Score1 to
 * Score9. It enables the buttons of levels three to nine as TotalScore reaches rising thresholds.
 * Picking a level stores its number in GameManager.Instance.Level_Type, plays a click and loads
 * scene 2 a second later; escape returns to scene 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class Scene1 : MonoBehaviour {
	public tk2dTextMesh MyText;
	/// <summary>
	/// Each level button from three to nine is paired with a lock sprite whose sorting order drops
	/// to 0 once that level unlocks.
	/// </summary>
	public GameObject Three,Lock3,Four,Lock4,Five,Lock5,Six,Lock6,Seven,Lock7,
	Eight,Lock8,Nine,Lock9;
	

	// Use this for initialization
	void Start () {
		GameObject.Find("Particle_Star").renderer.sortingOrder = 4;
		GameObject.Find("Particle_Star2").renderer.sortingOrder = 4;
		// A missing TotalScore key reads as 0 and shows "0/27"; 27 is the nine Score keys times
		// three stars each.
		MyText.text=""+PlayerPrefs.GetInt("TotalScore")+"/"+27;
		// Buttons for levels three to nine start disabled, and only the TotalScore checks below
		// turn them back on; the buttons for levels one and two are not touched here.
		Three.GetComponent<tk2dButton>().enabled=false;
		Four.GetComponent<tk2dButton>().enabled=false;
		Five.GetComponent<tk2dButton>().enabled=false;
		Six.GetComponent<tk2dButton>().enabled=false;
		Seven.GetComponent<tk2dButton>().enabled=false;
		Eight.GetComponent<tk2dButton>().enabled=false;
		Nine.GetComponent<tk2dButton>().enabled=false;

		// Initializes Unity Ads with test mode off (the second argument); this class makes no
		// other Advertisement call.
		Advertisement.Initialize("YOUR_GAME_ID", false);	
		
		// Each ScoreN key holds that level's star count. Values 1 to 3 raise that many of its
		// three stars to sorting order 13, and 0 or any other value changes none. Level N uses
		// stars 3N-2 to 3N, so Score4 = 2 lights Star10 and Star11. GameObject.Find returns null
		// when no active object has the name, so a missing star object throws here.
		if(PlayerPrefs.GetInt("Score1") == 1)
		{
		       GameObject.Find("Star1").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score1")== 2)
		{
		       GameObject.Find("Star1").renderer.sortingOrder = 13;
		       GameObject.Find("Star2").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score1")== 3)
		{
		       GameObject.Find("Star1").renderer.sortingOrder = 13;
		       GameObject.Find("Star2").renderer.sortingOrder = 13;
			   GameObject.Find("Star3").renderer.sortingOrder = 13;
		}

		if (PlayerPrefs.GetInt("Score2") == 1)
		{
		       GameObject.Find("Star4").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score2")== 2)
		{
		       GameObject.Find("Star4").renderer.sortingOrder = 13;
		       GameObject.Find("Star5").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score2")== 3)
		{
		       GameObject.Find("Star4").renderer.sortingOrder = 13;
		       GameObject.Find("Star5").renderer.sortingOrder = 13;
			   GameObject.Find("Star6").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score3") == 1)
		{
		       GameObject.Find("Star7").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score3")== 2)
		{
		       GameObject.Find("Star7").renderer.sortingOrder = 13;
		       GameObject.Find("Star8").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score3")== 3)
		{
		       GameObject.Find("Star7").renderer.sortingOrder = 13;
		       GameObject.Find("Star8").renderer.sortingOrder = 13;
			   GameObject.Find("Star9").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score4") == 1)
		{
		       GameObject.Find("Star10").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score4")== 2)
		{
		       GameObject.Find("Star10").renderer.sortingOrder = 13;
		       GameObject.Find("Star11").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score4")== 3)
		{
		       GameObject.Find("Star10").renderer.sortingOrder = 13;
		       GameObject.Find("Star11").renderer.sortingOrder = 13;
			   GameObject.Find("Star12").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score5") == 1)
		{
		       GameObject.Find("Star13").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score5")== 2)
		{
		       GameObject.Find("Star13").renderer.sortingOrder = 13;
		       GameObject.Find("Star14").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score5")== 3)
		{
		       GameObject.Find("Star13").renderer.sortingOrder = 13;
		       GameObject.Find("Star14").renderer.sortingOrder = 13;
			   GameObject.Find("Star15").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score6") == 1)
		{
		       GameObject.Find("Star16").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score6")== 2)
		{
		       GameObject.Find("Star16").renderer.sortingOrder = 13;
		       GameObject.Find("Star17").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score6")== 3)
		{
		       GameObject.Find("Star16").renderer.sortingOrder = 13;
		       GameObject.Find("Star17").renderer.sortingOrder = 13;
			   GameObject.Find("Star18").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score7") == 1)
		{
		       GameObject.Find("Star19").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score7")== 2)
		{
		       GameObject.Find("Star19").renderer.sortingOrder = 13;
		       GameObject.Find("Star20").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score7")== 3)
		{
		       GameObject.Find("Star19").renderer.sortingOrder = 13;
		       GameObject.Find("Star20").renderer.sortingOrder = 13;
			   GameObject.Find("Star21").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score8") == 1)
		{
		       GameObject.Find("Star22").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score8")== 2)
		{
		       GameObject.Find("Star22").renderer.sortingOrder = 13;
		       GameObject.Find("Star23").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score8")== 3)
		{
		       GameObject.Find("Star22").renderer.sortingOrder = 13;
		       GameObject.Find("Star23").renderer.sortingOrder = 13;
			   GameObject.Find("Star24").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score9") == 1)
		{
		       GameObject.Find("Star25").renderer.sortingOrder = 13;
				 
		}
		if (PlayerPrefs.GetInt("Score9")== 2)
		{
		       GameObject.Find("Star25").renderer.sortingOrder = 13;
		       GameObject.Find("Star26").renderer.sortingOrder = 13;
		}
		if (PlayerPrefs.GetInt("Score9")== 3)
		{
		       GameObject.Find("Star25").renderer.sortingOrder = 13;
		       GameObject.Find("Star26").renderer.sortingOrder = 13;
			   GameObject.Find("Star27").renderer.sortingOrder = 13;
		}

		
		/*   Unlock_level settings      */
		if(PlayerPrefs.GetInt("TotalScore") >= 5)
		{
			// Thresholds rise by three from 5 to 26; a total of 12 passes 5, 8 and 11 and so
			// unlocks levels three to five. Each unlock turns the button back on and drops its
			// lock sprite to sorting order 0.
			Three.GetComponent<tk2dButton>().enabled=true;
            Lock3.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 8)
		{
			Four.GetComponent<tk2dButton>().enabled=true;
			Lock4.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 11)
		{
			Five.GetComponent<tk2dButton>().enabled=true;
			Lock5.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 14)
		{
			Six.GetComponent<tk2dButton>().enabled=true;
			Lock6.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 17)
		{
			Seven.GetComponent<tk2dButton>().enabled=true;
			Lock7.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 20)
		{
			Seven.GetComponent<tk2dButton>().enabled=true;
			Lock7.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 23)
		{
			Eight.GetComponent<tk2dButton>().enabled=true;
			Lock8.renderer.sortingOrder = 0;
		}
		if(PlayerPrefs.GetInt("TotalScore") >= 26)
		{
			Nine.GetComponent<tk2dButton>().enabled=true;
			Lock9.renderer.sortingOrder = 0;
		}
		
		
		
		}
		
	/// <summary>
	/// Stores Select in GameManager.Instance.Level_Type, which Scene2 reads to set Count_Time on
	/// escape, then plays the click and hands the scene change to Next_Level.
	/// </summary>
	void Select_Level(int Select)
	{
		GameManager.Instance.Level_Type = Select;
		GameObject.Find("Click_Sound").audio.Play();
		// Because the coroutine is started by name, renaming Next_Level fails only at run time.
		StartCoroutine ("Next_Level");
	}
	
	/// <summary>
	/// Waits one second of scaled time after the click sound starts before scene 2 replaces this
	/// one; with Time.timeScale at 0 the wait never ends.
	/// </summary>
	IEnumerator Next_Level()
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel(2);
	}

	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, and on Android the back button reports as
		// escape.
		if(Input.GetKey("escape"))
		{
			Application.LoadLevel(0);
		}
	}
}
