// Stand-in for the Google Mobile Ads plug-in: shows no ad, logs what it would show.
using UnityEngine;

public static class GoogleMobileAd
{
	public static bool IsInited { get; internal set; }

	public static void Init() => IsInited = true;

	public static void StartInterstitialAd() => Debug.Log("GoogleMobileAd: interstitial");
}

// The banner component; ADController reaches it with SendMessage.
public class GoogleMobileAdBanner : MonoBehaviour
{
	void ShowBanner() => Debug.Log("GoogleMobileAd: banner shown");

	void HideBanner() => Debug.Log("GoogleMobileAd: banner hidden");
}
