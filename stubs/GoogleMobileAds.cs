// Stand-in for the AdMob interstitial of the Google Mobile Ads plug-in: a plain ad whose request loads at
// once, and which prints a line where a real one would show.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("[ad] AdMob interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// An interstitial is shown once.
		public void Show()
		{
			loaded = false;
			Console.WriteLine("[ad] AdMob interstitial " + adUnitId + " shown");
		}
	}
}
