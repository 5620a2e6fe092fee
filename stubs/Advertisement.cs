// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain ad service that is ready once initialized and
// prints a line where a real one would show an ad.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("[ad] Unity Ads initialized for " + gameId);
		}

		public static bool isReady()
		{
			return initialized;
		}

		public static void Show()
		{
			Console.WriteLine("[ad] Unity Ads shown");
		}
	}
}
