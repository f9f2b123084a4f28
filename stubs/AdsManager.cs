// Stand-in for the game's AdsManager, its front to the ad networks (Unity Ads, Heyzap, interstitials).
// No ad network can be had here: each Show prints which ad was asked for and shows none.
using System;

public class AdsManager {

	public static AdsManager Instance = new AdsManager();
	public bool isinterstitialclicked;

	public void ShowInterstitial () {
		Console.WriteLine ("Ad interstitial");
	}

	public void ShowUnityAdd () {
		Console.WriteLine ("Ad unity");
	}

	public void ShowHeyzappadd () {
		Console.WriteLine ("Ad heyzap");
	}
}
