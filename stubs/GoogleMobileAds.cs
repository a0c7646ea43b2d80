// A plain stand-in for the Google Mobile Ads plugin: no ad network is reached; showing an
// interstitial prints a line naming its ad unit.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;
		public void Show () => Console.WriteLine ("Interstitial ad shown: " + adUnitId);
	}
}
