/*
 * Static state shared across scenes: the current level and vehicle, objective flags reset by
 * GamePlayManager.Start, PlayerPrefs key names, ad IDs and rate-us data. These values return to
 * their initializers only when the app restarts.
 */
using UnityEngine;

public static class GameConstants  {



    public static int activeLevel=1;
	public static int parkingCount=0;
	public static int activeCar=1;
	public static int privacyCount=1;
	/// <summary>
	/// Both arrays hold the same 15 values, one for each of the 15 levels handled by LevelManager
	/// and DialogScript.
	/// </summary>
	public static int[] riderCount={1,1,2,1,2,2,3,2,3,2,3,1,4,5,5};
	public static int[] exitterCount={1,1,2,1,2,2,3,2,3,2,3,1,4,5,5};
	public static string unlockedLevels="unlockedLevels";
	public static string privacy="privacy";
	public static string removeAds="removeAds";


    public static string AdmobRewardedVideoID = "YOUR_ADMOB_REWARDED_VIDEO_ID";
    public static string AdmobIOSRewardedVideoID = "YOUR_ADMOB_REWARDED_VIDEO_ID";
    public static string AdmobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static string UnityAndroidAdID = "YOUR_UNITY_ANDROID_GAME_ID";
    public static string UnityIOSAdID = "YOUR_UNITY_IOS_GAME_ID";

	public static bool isLevelComplete=false;
	public static bool isLevelFail=false;

	public static string rateUs="rateUs";


    public static string rateUsLink = "https://play.google.com/store/apps/details?id=com.calvavex.us.police.patrol.car";

	/// <summary>
	/// Each toggleRateUs(true) call raises this from 1 until it reaches 3. The next call then shows
	/// the panel and resets it to 1, unless the player has already rated.
	/// </summary>
	public static int rateUsCount=1;



	public static bool firstObjectiveCleared=false;
	public static bool secondObjectiveCleared=false;
    public static bool isHeliActive = false;
    public static bool policyPanelOn=false;


}
