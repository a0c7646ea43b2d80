using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad caller: loads an interstitial and shows it after a delay.
/// </summary>
public class ObroriaAdmobCall : MonoBehaviour {
	public static ObroriaAdmobCall instance;
	public static bool lastAdsIsRect;
	// Google's published test ad unit for interstitials.
	public string interstitialAdUnitId = "ca-app-pub-3940256099942544/1033173712";
	private InterstitialAd interstitial;

	void Awake () {
		instance = this;
	}

	public void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitialDelay (float seconds) {
		Invoke ("ShowInterstitial", seconds);
	}

	void ShowInterstitial () {
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
