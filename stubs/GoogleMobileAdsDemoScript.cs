// Stand-in for the Google Mobile Ads demo script (an ad service, not rebuilt): it keeps and logs
// whether the banner shows; no ad is loaded.
using UnityEngine;

public static class GoogleMobileAdsDemoScript {
	public static bool bannerShown;

	public static void ShowBanner(){
		bannerShown = true;
		Debug.Log("banner shown");
	}

	public static void HideBanner(){
		bannerShown = false;
		Debug.Log("banner hidden");
	}
}
