/*
 * Survives scene loads. While no ad is flagged ready it counts TimeObject down, and after 60
 * seconds it sets the flag and calls AdsHandler.InitializeAdmobInterstitial.
 */
using UnityEngine;

public class SoundController : MonoBehaviour 
{
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if(!GameManager.Instance.IsAdReady)
		{
			GameManager.Instance.TimeObject-=Time.deltaTime;

			if(GameManager.Instance.TimeObject<=0)
			{
				GameManager.Instance.TimeObject=60;

				if(!GameManager.Instance.IsAdReady)
				{
					GameManager.Instance.IsAdReady = true;
					AdsHandler.Instance.InitializeAdmobInterstitial();
				}
			}
		}
	}
}
