// Stand-in for the ad service: no ads are fetched or shown; it keeps whether the banner shows and
// logs each call.
using UnityEngine;

public static class AdManager
{
	public static bool bannerShown;

	public static void ShowBanner()
	{
		bannerShown = true;
		Debug.Log("Ads: banner shown");
	}

	public static void HideBanner()
	{
		bannerShown = false;
		Debug.Log("Ads: banner hidden");
	}

	public static void ShowInterstitialAd()
	{
		Debug.Log("Ads: interstitial shown");
	}
}
