/*
 * Records a level's result in PlayerPrefs. Get_Stars reads the shared Score key and, for
 * Level_Type 1 to 9, compares it with that level's CompareScoreN key. Only a higher Score changes
 * anything. ScoreN and CompareScoreN then both take the new best, Score is overwritten with the
 * gain over the old best, and TotalScore grows by that gain. Starting from unset keys, TotalScore
 * therefore adds up the best result of each level. Any other Level_Type does nothing.
 */
using UnityEngine;

public class Star_Distribution : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// The order of the four calls matters. ScoreN is saved before Score is overwritten, and
	/// CompareScoreN is then copied from ScoreN because Score by then holds the gain. Example for
	/// level 1: Score 50 and CompareScore1 30 give Score1 50, Score 20, CompareScore1 50, and
	/// TotalScore plus 20. Unset keys read as 0, so a first positive Score counts in full.
	/// </summary>
	public void Get_Stars()
	{
		switch(GameManager.Instance.Level_Type)
		{
			
			
			case 1:
			
			// The comparison is strict, so an equal Score leaves every key, Score included,
			// unchanged.
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore1"))
				{
				PlayerPrefs.SetInt("Score1",(PlayerPrefs.GetInt("Score")));
				// From here on, Score holds only the gain, and any later reader of it sees that
				// gain rather than the raw result.
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore1"))); 
				PlayerPrefs.SetInt("CompareScore1",(PlayerPrefs.GetInt("Score1"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}  break;
			
			// The same steps as level 1, using the keys ending in 2.
			case 2:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore2"))
				{
				PlayerPrefs.SetInt("Score2",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore2"))); 
				PlayerPrefs.SetInt("CompareScore2",(PlayerPrefs.GetInt("Score2"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}   break;
			
			
			case 3:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore3"))
				{
				PlayerPrefs.SetInt("Score3",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore3"))); 
				PlayerPrefs.SetInt("CompareScore3",(PlayerPrefs.GetInt("Score3"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}   break;
			
			
			
			case 4:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore4"))
				{
				PlayerPrefs.SetInt("Score4",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore4"))); 
				PlayerPrefs.SetInt("CompareScore4",(PlayerPrefs.GetInt("Score4"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			} break;
			
			
			case 5:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore5"))
				{
				PlayerPrefs.SetInt("Score5",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore5"))); 
				PlayerPrefs.SetInt("CompareScore5",(PlayerPrefs.GetInt("Score5"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}   break;
			
			
			
			case 6:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore6"))
				{
				PlayerPrefs.SetInt("Score6",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore6"))); 
				PlayerPrefs.SetInt("CompareScore6",(PlayerPrefs.GetInt("Score6"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}   break;
			
			
			
			
			case 7:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore7"))
				{
				PlayerPrefs.SetInt("Score7",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore7"))); 
				PlayerPrefs.SetInt("CompareScore7",(PlayerPrefs.GetInt("Score7"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}  break;
			
			
			
			
			
			case 8:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore8"))
				{
				PlayerPrefs.SetInt("Score8",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore8"))); 
				PlayerPrefs.SetInt("CompareScore8",(PlayerPrefs.GetInt("Score8"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			} break;
			
			
			
			
			
			
			// The same steps as level 1, using the keys ending in 9.
			case 9:
			
			if(PlayerPrefs.GetInt("Score")>PlayerPrefs.GetInt("CompareScore9"))
				{
				PlayerPrefs.SetInt("Score9",(PlayerPrefs.GetInt("Score")));
				PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")- PlayerPrefs.GetInt("CompareScore9"))); 
				PlayerPrefs.SetInt("CompareScore9",(PlayerPrefs.GetInt("Score9"))); 
				PlayerPrefs.SetInt("TotalScore",(PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("Score")));
				
			}   break;
			
			
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
