// Stand-in for the Heyzap ads SDK, not the SDK: no ad network; each call only logs what it was asked to show.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Debug.Log("Heyzap: started for " + publisherId); }
	public static void showMediationTestSuite() { Debug.Log("Heyzap: mediation test suite"); }
}
public static class HZBannerAd {
	public const string POSITION_TOP = "top";
	public const string POSITION_BOTTOM = "bottom";
	public static void show(string position) { Debug.Log("Heyzap: banner at the " + position); }
}
public static class HZInterstitialAd {
	public static void show(string tag) { Debug.Log("Heyzap: interstitial " + tag); }
}
