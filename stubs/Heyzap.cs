// Stand-in for the Heyzap ads SDK: no ad network, an interstitial is a printed line once ads were started.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show()
		{
			if (HeyzapAds.started)
			{
				Console.WriteLine("ad interstitial");
			}
		}
	}
}
