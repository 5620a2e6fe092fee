using GoogleMobileAds.Api;

public class AdsHandler
{
	private static AdsHandler instance;

	//AdMob's ad unit id of the game
	public string Interstitial_Id = "YOUR_AD_UNIT_ID";

	private InterstitialAd interstitial;

	private AdsHandler()
	{
		//Nothing need to do
	}

	public static AdsHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdsHandler();
			}

			return instance;
		}
	}

	public void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(Interstitial_Id);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	// IsAdReady goes back to false so that SoundController requests the next ad 60 s later.
	public void ShowAdmobInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
			GameManager.Instance.IsAdReady = false;
		}
	}
}
