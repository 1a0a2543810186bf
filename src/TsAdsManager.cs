/*
 * Shows interstitial and video ads from three services, and each show call first does nothing when
 * the saved remove-ads flag is 1. The AdMob interstitial is one shared static field.
 * InitializeAdmobInterstitial must create it before ShowAdmobInterstitial or HideAdmob use it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

public static class TsAdsManager
{
	static InterstitialAd interstitial;

	static bool adsRemoved ()
	{
		return PlayerPrefs.GetInt (GameConstants.removeAds) == 1;
	}

	public static void InitializeAdmobInterstitial ()
	{
		interstitial = new InterstitialAd (GameConstants.AdmobInterstitialID);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public static void ShowAdmobInterstitial ()
	{
		if (!adsRemoved () && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	public static void HideAdmob ()
	{
		interstitial.Destroy ();
	}

	public static void ShowChartboost ()
	{
		if (!adsRemoved ()) {
			Chartboost.showInterstitial (CBLocation.Default);
		}
	}

	public static void ShowUnityAd ()
	{
		if (!adsRemoved () && Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		}
	}
}
