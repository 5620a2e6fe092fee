/*
 * Animates the tk2dCamera's zoom and position from a state code shared through
 * GameManager.Instance.Check_Camera, which Start resets to 0.
 */
using UnityEngine;

public class Camera_Move : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		GameManager.Instance.Check_Camera = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		    if (GameManager.Instance.Check_Camera == 1) {
				// From a zoom of 1, 42 steps of 0.04 reach 2.68 before the code is set to 2, and
				// the move tween is issued again on every one of those frames.
				if (GetComponent<tk2dCamera> ().ZoomFactor < 2.65f) {
					GetComponent<tk2dCamera> ().ZoomFactor = GetComponent<tk2dCamera> ().ZoomFactor + 0.04f;
					iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", -0.55f, "y", 1.77f, "time", 0.7f, "easetype", iTween.EaseType.linear));
				}
				else{
					GameManager.Instance.Check_Camera = 2;
				}
			}
			// Codes 3 and 4 act alike; a zoom of 1.02 steps to 0.98 and then stops, so the zoom
			// can end just under 1.
			if ((GameManager.Instance.Check_Camera == 3)&& (GetComponent<tk2dCamera> ().ZoomFactor > 1)) {
				GetComponent<tk2dCamera> ().ZoomFactor = GetComponent<tk2dCamera> ().ZoomFactor - 0.04f;
				iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 0f, "y", 0f, "time", 0.7f, "easetype", iTween.EaseType.linear));
				
			}
			if ((GameManager.Instance.Check_Camera == 4)&& (GetComponent<tk2dCamera> ().ZoomFactor > 1)) {
				GetComponent<tk2dCamera> ().ZoomFactor = GetComponent<tk2dCamera> ().ZoomFactor - 0.04f;
				iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 0f, "y", 0f, "time", 0.7f, "easetype", iTween.EaseType.linear));
				
			}
	}
}
