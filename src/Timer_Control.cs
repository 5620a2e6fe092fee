/*
 * Runs a level's countdown and its win or lose check. Start picks the banner sprite and starting
 * time from Level_Type and holds the clock for five seconds through Start_Time. Each frame while
 * Start_Time is false, Update takes the elapsed time off the shared Count_Time and calls
 * Count_Stars. Count_Stars either awards one to three stars by time left once Count_Correct hits
 * the level's target, or shows the retry board on timeout; both paths disable the handles and set
 * Start_Time true, which stops the clock. The button methods reset Count_Time for the level band
 * before loading another scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;    // Add the Ads namespace to access advertisement functions from script

public class Timer_Control : MonoBehaviour 
{
	public tk2dTextMesh MyText;
	public tk2dTextMesh ItemText;
	public GameObject Win_Board, Retry_Board, Win_Text;
	public GameObject Handle1, Handle2, Handle3, Handle5, Handle6, Handle7;
	public GameObject Randem_Val, Shape_1, Call_Bg;
	public Animator Star1, Star2, Star3;
	public GameObject Match_Text,Star1_1,Star2_2,Star3_3;

	void Start ()
	{
		// Start_Time true means the clock is paused; StartTime clears it after five seconds, so
		// Update does not count down during the intro.
		GameManager.Instance.Start_Time = true;
		GameManager.Instance.Add_In_Level = 1;
		
		// The banner pulses in scale indefinitely, while the moves below slide it in and, after
		// 4.5 seconds, move it to a higher position.
		iTween.ScaleTo(Match_Text, iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"easetype",iTween.EaseType.spring,
		                                       "looptype","pingpong"));
		iTween.MoveTo(Match_Text, iTween.Hash("x",-0.168016f, "y",6.775823f, "time",0.5f, "delay", 4.5f, 
		                                      "easetype",iTween.EaseType.spring));
		ItemText.text="Item = "+GameManager.Instance.Count_Correct;

		// Levels 1-3 keep the Count_Time already stored (100 after a button reset), while levels
		// 4-7 and 8-9 force 100 and 120 seconds; a Level_Type outside 1-9 matches no band and
		// keeps the stored time.
		if(GameManager.Instance.Level_Type<=3)
		{
			Match_Text.GetComponent<tk2dSprite>().SetSprite("text1");
			iTween.MoveTo(Match_Text, iTween.Hash("x",-0.168016f, "y",1.775823f, "time",0.7f, 
			                                      "easetype",iTween.EaseType.spring));
			MyText.text = "Time : " +(int)GameManager.Instance.Count_Time;
		}
		
		if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<=7)
		{
			Match_Text.GetComponent<tk2dSprite>().SetSprite("text2");
			iTween.MoveTo(Match_Text, iTween.Hash("x",-0.168016f, "y",1.775823f, "time",0.7f, 
			                                      "easetype",iTween.EaseType.spring));
			GameManager.Instance.Count_Time=100;
		}
		
		if(GameManager.Instance.Level_Type>=8 && GameManager.Instance.Level_Type<=9)
		{
			Match_Text.GetComponent<tk2dSprite>().SetSprite("text3");
			iTween.MoveTo(Match_Text, iTween.Hash("x",-0.168016f, "y",1.775823f, "time",0.7f, 
			                                      "easetype",iTween.EaseType.spring));
			GameManager.Instance.Count_Time=120;
		}
		
		// Written again after the bands so the label also shows the time set for levels 4-9.
		MyText.text = "Time : " +(int)GameManager.Instance.Count_Time;
		StartCoroutine("StartTime");
	}
	
	System.Collections.IEnumerator StartTime()
	{
		// Update starts decrementing on the first frame after this wait ends.
		yield return new WaitForSeconds(5);
		GameManager.Instance.Start_Time = false;
	}

	private System.Collections.IEnumerator Play_Anim3()
	{
		// Shows all three stars together after one second, whereas StarAnimationPlay staggers
		// them.
		yield return new WaitForSeconds (1);
		Star1.enabled = true;
		Star2.enabled = true;
		Star3.enabled = true;
		
		Star1_1.SetActive(true);
		Star2_2.SetActive(true);
		Star3_3.SetActive(true);
	}
	
	
	private System.Collections.IEnumerator Play_Anim2()
	{
		yield return new WaitForSeconds (1);
		Star1.enabled = true;
		Star2.enabled = true;
		
		Star1_1.SetActive(true);
		Star2_2.SetActive(true);
	}
	
	
	private System.Collections.IEnumerator Play_Anim1()
	{
		yield return new WaitForSeconds (1);
		Star1.enabled = true;
		
		Star1_1.SetActive(true);
	}
	
//-------------------------------------------------------------------------------------------------//
	
	private System.Collections.IEnumerator StarAnimationPlay(int rate)
	{
		// After one second, saves rate as the "Score" preference, turns on that many star
		// animators and sprites 0.3 s apart, then asks Star_Distribution on the Scene2 object to
		// Get_Stars. A rate outside 1-3 matches no case and does nothing after the wait.
		yield return new WaitForSeconds (1);
		switch (rate)
		{
			case 1 :
				PlayerPrefs.SetInt("Score",1);
				Star1.enabled = true;
				Star1_1.SetActive(true);
				
				GameObject.Find("Scene2").GetComponent<Star_Distribution>().Get_Stars();
			break;
			
			case 2 :
				PlayerPrefs.SetInt("Score",2);
				Star1.enabled = true;
				Star1_1.SetActive(true);

				yield return new WaitForSeconds(0.3f);
				Star2.enabled = true;
				Star2_2.SetActive(true);
				
				GameObject.Find("Scene2").GetComponent<Star_Distribution>().Get_Stars();
			break;
			
			case 3 :
				PlayerPrefs.SetInt("Score",3);
				Star1.enabled = true;
				Star1_1.SetActive(true);
				
				yield return new WaitForSeconds(0.3f);
				Star2.enabled = true;
				Star2_2.SetActive(true);
				
				yield return new WaitForSeconds(0.3f);
				Star3.enabled = true;	
				Star3_3.SetActive(true);
				
				GameObject.Find("Scene2").GetComponent<Star_Distribution>().Get_Stars();
			break;
		}
	}
	
//================================= Win & Lose =================================//

	void Count_Stars()
	{
		// Branches are tested in order and the first match wins. The target is 4 correct items for
		// levels 4-7, 5 for levels 8-9 and 3 for levels 1-3; more than 20 seconds left gives 3
		// stars, more than 10 gives 2, and more than 1 gives 1. Example: level 5 with 4 correct at
		// 14.6 s fails the first test and gets 2 stars.
		if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<8 && 
		   GameManager.Instance.Count_Time>20 && GameManager.Instance.Count_Correct==4)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(3));
			// Setting Start_Time true makes Update stop calling this method, so each result fires
			// only once.
			GameManager.Instance.Start_Time=true;
		}
		
		else if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<8 && 
		   GameManager.Instance.Count_Time>10 && GameManager.Instance.Count_Correct==4)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(2));
			GameManager.Instance.Start_Time=true;
		}
		
		else if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<8 && 
		   GameManager.Instance.Count_Time>1 && GameManager.Instance.Count_Correct==4)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(1));
			GameManager.Instance.Start_Time=true;
		}

		else if(GameManager.Instance.Level_Type>7 && GameManager.Instance.Level_Type<=9 && 
		   GameManager.Instance.Count_Time>20 && GameManager.Instance.Count_Correct==5)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(3));
			GameManager.Instance.Start_Time=true;
		}
		
		else if(GameManager.Instance.Level_Type>7 && GameManager.Instance.Level_Type<=9 &&
		   GameManager.Instance.Count_Time>10 && GameManager.Instance.Count_Correct==5)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(2));
			GameManager.Instance.Start_Time=true;
		}
		
		else if(GameManager.Instance.Level_Type>7 && GameManager.Instance.Level_Type<=9 &&
		   GameManager.Instance.Count_Time>1 && GameManager.Instance.Count_Correct==5)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(1));
			GameManager.Instance.Start_Time=true;
		}

		else if(GameManager.Instance.Level_Type<=3 && GameManager.Instance.Count_Time>20 && 
		   GameManager.Instance.Count_Correct==3)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(3));
			GameManager.Instance.Start_Time=true;
		}

		else if(GameManager.Instance.Level_Type<=3 && GameManager.Instance.Count_Time>10 && 
		   GameManager.Instance.Count_Correct==3)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(2));
			GameManager.Instance.Start_Time=true;
		}

		else if(GameManager.Instance.Level_Type<=3 && GameManager.Instance.Count_Time>1 && 
		   GameManager.Instance.Count_Correct==3)
		{
			ShowDialogScreen();
			Disable_All();
			StartCoroutine(StarAnimationPlay(1));
			GameManager.Instance.Start_Time=true;
		}

		else if(GameManager.Instance.Count_Time<1) 
		{
			// Taken only when no win branch matched and less than one second remains, so reaching
			// the target in the final second also ends here.
			GameManager.Instance.Check_Camera=4;
			StartCoroutine(ShowAdWhenReady());

			iTween.MoveTo(Retry_Board, iTween.Hash("x",0.2038498f, "y",0.6747425f, "time",0.5f, 
			                                       "easetype",iTween.EaseType.easeInBounce));
			Disable_All();
			GameManager.Instance.Start_Time=true;
		}
	}
	
	/// <summary>
	/// Both the win path and the lose path start ShowAdWhenReady; this one also slides in the win
	/// board and sets its text sprite.
	/// </summary>
	void ShowDialogScreen()
	{
		iTween.MoveTo(Win_Board, iTween.Hash("x",0.2038498f, "y",0.6747425f, "time",0.5f, 
		                                     "easetype",iTween.EaseType.easeInBounce));
		
		Win_Text.GetComponent<tk2dSprite>().SetSprite("you-win");
		StartCoroutine (ShowAdWhenReady());
	}
	
	/// <summary>
	/// Alternates ad services through the saved "Value" preference. When it is 1, it waits for
	/// Unity Ads, shows an ad and stores 2; any other value, including the default 0 on first run,
	/// shows an AdMob interstitial through AdsHandler, resets TimeObject to 60 and stores 1. So the
	/// sequence runs AdMob, Unity, AdMob, and so on.
	/// </summary>
	private System.Collections.IEnumerator ShowAdWhenReady() 
	{
		yield return new WaitForSeconds(1);

		if(PlayerPrefs.GetInt("Value",0)==1)
		{	while (!Advertisement.isReady ()) {

				// Polls once per frame until an ad reports ready; Value is only updated after the
				// ad is shown.
				yield return null;
			}
		
			// Show the ad:
			Advertisement.Show();

			PlayerPrefs.SetInt("Value",2);
		}
		else
		{
			AdsHandler.Instance.ShowAdmobInterstitial();
			GameManager.Instance.TimeObject=60; 
			PlayerPrefs.SetInt("Value",1);
		}
	}
	
	/// <summary>
	/// Freezes play: stops the named iTween rotations on Call_Bg and Randem_Val, disables the six
	/// handle buttons so no more input arrives, and stops the Machine_Sound audio.
	/// </summary>
	void Disable_All()
	{
		iTween.Stop(Call_Bg, "RotateBy");
		iTween.Stop(Randem_Val, "RotateTo");
		
		Handle1.GetComponent<tk2dButton>().enabled=false;
		Handle2.GetComponent<tk2dButton>().enabled=false;
		Handle3.GetComponent<tk2dButton>().enabled=false;
		Handle5.GetComponent<tk2dButton>().enabled=false;
		Handle6.GetComponent<tk2dButton>().enabled=false;
		Handle7.GetComponent<tk2dButton>().enabled=false;

		GameObject.Find("Machine_Sound").audio.Stop();
	}
	
//-------------------------- End Win Lose Validation --------------------------//
	
	void Next_Button()
	{
		// LoadLevel takes effect at the end of the frame, so the Find and Next_Level_Btn below
		// still run against the current scene.
		Application.LoadLevel(2);
		GameObject.Find("Scene2").GetComponent<Star_Distribution>().Get_Stars();

		Next_Level_Btn();
	}
	
	/// <summary>
	/// Restores the band's starting time (100 for levels 1-7, 120 for 8-9) before loading scene 1,
	/// so the shared Count_Time is not left at its run-down value.
	/// </summary>
	void Menu_Button()
	{
		if(GameManager.Instance.Level_Type<=3)
		{
			GameManager.Instance.Count_Time = 100;
		}
		if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<=7)
		{
			GameManager.Instance.Count_Time = 100;

		}
		
		if(GameManager.Instance.Level_Type>=8 && GameManager.Instance.Level_Type<=9)
		{
			GameManager.Instance.Count_Time = 120;

		}
		
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Applies the same time reset as Menu_Button, then loads scene 0.
	/// </summary>
	void Home()
	{
		if(GameManager.Instance.Level_Type<=3)
		{
			GameManager.Instance.Count_Time = 100;
		}
		if(GameManager.Instance.Level_Type>3 && GameManager.Instance.Level_Type<=7)
		{
			GameManager.Instance.Count_Time = 100;
			
		}
		
		if(GameManager.Instance.Level_Type>=8 && GameManager.Instance.Level_Type<=9)
		{
			GameManager.Instance.Count_Time = 120;
			
		}
		
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Resets the time for the band, reloads scene 2, clears Start_Time and re-enables the first
	/// handle in the current frame.
	/// </summary>
	void Replay()
	{
		if(GameManager.Instance.Level_Type<=3)
		{
			GameManager.Instance.Count_Time = 100;
		}
		if(GameManager.Instance.Level_Type>=3 && GameManager.Instance.Level_Type<=7)
		{
			GameManager.Instance.Count_Time = 100;
			
		}
		
		if(GameManager.Instance.Level_Type>=8 && GameManager.Instance.Level_Type<=9)
		{
			GameManager.Instance.Count_Time = 120;
			
		}
		Application.LoadLevel(2);
		GameManager.Instance.Start_Time = false;
		Handle1.GetComponent<tk2dButton>().enabled=true;
	}
	
	/// <summary>
	/// Sets the time from the level before any change; Start sets it again for levels 4-9. The
	/// level then moves up one when the saved TotalScore (0 if never saved) meets that level's
	/// threshold: 1 always moves to 2, 2 needs 5, 3 needs 7, and so on up to 8, which needs 24.
	/// Example: level 4 with TotalScore 9 stays at 4.
	/// </summary>
	void Next_Level_Btn()
	{
		if(GameManager.Instance.Level_Type<=3)
		{
			GameManager.Instance.Count_Time = 100;
		}
		if(GameManager.Instance.Level_Type>=3 && GameManager.Instance.Level_Type<=7)
		{
			GameManager.Instance.Count_Time = 100;
		}
		
		if(GameManager.Instance.Level_Type>=8 && GameManager.Instance.Level_Type<=9)
		{
			GameManager.Instance.Count_Time = 120;
		}
		switch (GameManager.Instance.Level_Type)
		{
			case 1:
				GameManager.Instance.Level_Type = 2;
				break;

			case 2 : 
				if(PlayerPrefs.GetInt("TotalScore")>=5)
				{	GameManager.Instance.Level_Type = 3;	}
				break;

			case 3 : 
				if(PlayerPrefs.GetInt("TotalScore")>=7)
				{	GameManager.Instance.Level_Type = 4;	}
				break;
			
			case 4 : 
				if(PlayerPrefs.GetInt("TotalScore")>=10)
				{	GameManager.Instance.Level_Type = 5;	}
				break;

			case 5 : 
				if(PlayerPrefs.GetInt("TotalScore")>=13)
				{	GameManager.Instance.Level_Type = 6;	}
				break;
				
			case 6 : 
				if(PlayerPrefs.GetInt("TotalScore")>=16)
				{	GameManager.Instance.Level_Type = 7;	}
				break;

			case 7 :
				if(PlayerPrefs.GetInt("TotalScore")>=20)
				{	GameManager.Instance.Level_Type = 8;	}
				break;
				
			case 8 : 
				if(PlayerPrefs.GetInt("TotalScore")>=24)
				{	GameManager.Instance.Level_Type =9;	}
				break;

			case 9 : 
				// Level 9 stays 9; with 26 or more it also moves Win_Board to a different
				// position.
				if(PlayerPrefs.GetInt("TotalScore")>=26)
				{	GameManager.Instance.Level_Type =9;	
					iTween.MoveTo(Win_Board, iTween.Hash("x",-0.1709892f, "y",0.1679777f, 
					                                     "time",0.5f,"easetype",iTween.EaseType.easeInBounce));
				}
				break;
		}
	}
	
	void Update ()
	{
		// Count_Time is a float reduced by the frame time and shown truncated, so 19.7 reads "Time
		// : 19"; Count_Stars is checked on every running frame.
		if(!GameManager.Instance.Start_Time)
		{
			GameManager.Instance.Count_Time-=Time.deltaTime;
			
			MyText.text = "Time : " +(int)GameManager.Instance.Count_Time;
			
			Count_Stars();
		}
	}
}
