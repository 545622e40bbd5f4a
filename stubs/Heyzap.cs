// Stand-in for the Heyzap ads plug-in: no ad network here, so its calls only log. Not Heyzap's code.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int options) => Debug.Log ("Heyzap start " + publisherId);
}

public static class HZInterstitialAd
{
	public static void show (string tag) => Debug.Log ("Heyzap interstitial " + tag + ": nothing shown");
}
