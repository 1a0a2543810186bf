/*
 * Drives the game through Program.Command with typed lines. It then checks which named objects are
 * active, the saved PlayerPrefs, GameConstants fields and the console output the stubs write. The
 * constructor sends the console into one StringWriter and resets saved and static game state
 * before starting the player. run sends commands in order and returns everything logged so far;
 * shown and text read the scene through GameObject.Find.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sdkbox;
using Xunit;

// The engine's state is static: the tests of this one class run one at a time, each from level selection.
public class GameTests
{
	/// <summary>
	/// Holds all console output, stub logs included, for the whole test; it is never cleared.
	/// </summary>
	StringWriter log = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test.
	/// Advertisement.isInitialized is not reset here, so a test that needs it set or cleared does
	/// that itself.
	/// </summary>
	public GameTests ()
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		GameConstants.activeLevel = 1;
		GameConstants.rateUsCount = 1;
		IAP.paid = false;
		Program.Start ();
	}

	/// <summary>
	/// Returns the whole log since construction, so Contains and match counts also see the output
	/// of the constructor and of earlier calls.
	/// </summary>
	string run (params string[] commands)
	{
		foreach (var command in commands)
			Program.Command (command);
		return log.ToString ();
	}

	static bool shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	static string text (string name)
	{
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void leavingLevelSelectionPlaysTheButtonSoundAndKeepsOneMusic ()
	{
		// Three scene-leaving calls, with reloads between them, must give three button sounds.
		// After GamePlay, the first music object must still be the only one.
		var music = BgSoundController.Instance;
		var output = run ("LevelSelection toVehicleSelection", "load LevelSelection", "LevelSelection toMainMenu", "load LevelSelection", "LevelSelection toGamePlay");
		Assert.Equal (3, Regex.Matches (output, "AudioSource btnSound: Play").Count);
		Assert.True (shown ("GamePlayManager"));
		Assert.Same (music, BgSoundController.Instance);
		Assert.Single (UnityEngine.Object.FindObjectsOfType (typeof (BgSoundController)));
	}

	[Fact]
	public void levelSelectionHidesTheUnlockedLocksAndShowsAUnityAdWhenReady ()
	{
		// Three unlocked levels is the boundary: lock3 is hidden and lock4 shown. Initializing
		// Unity Ads makes IsReady true, so the reload can show an ad.
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 3);
		Advertisement.Initialize (GameConstants.UnityAndroidAdID);
		var output = run ("load LevelSelection");
		Assert.False (shown ("lock3"));
		Assert.True (shown ("lock4"));
		Assert.False (shown ("selectBtn"));
		Assert.Contains ("GameAnalytics: design screenName:LevelSelection", output);
		Assert.Contains ("Unity Ads: video", output);
	}

	[Fact]
	public void aLockedLevelOpensTheLockedPanelAndAnUnlockedOneBecomesActive ()
	{
		// Level 2 is locked at the start, so activeLevel stays 1. Once three levels are unlocked,
		// selecting level 3 takes effect.
		run ("LevelSelection selectLevel 2");
		Assert.True (shown ("levelLockedPanel"));
		Assert.False (shown ("selectBtn"));
		Assert.Equal (1, GameConstants.activeLevel);
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 3);
		run ("LevelSelection toggleLockPanel false", "LevelSelection selectLevel 3", "LevelSelection toggleStorePanel true");
		Assert.False (shown ("levelLockedPanel"));
		Assert.True (shown ("selectBtn"));
		Assert.Equal (3, GameConstants.activeLevel);
		Assert.True (shown ("storePanel"));
		run ("LevelSelection toggleStorePanel false");
		Assert.False (shown ("storePanel"));
	}

	[Fact]
	public void purchasesAreRefusedUnpaidAndOncePaidRemoveAdsOrUnlockLevels ()
	{
		// The product id is sent as text, being neither int nor bool. Unpaid, the purchase only
		// logs a failure.
		Assert.Contains ("IAP: purchase of calvavex.pcd.unlockall failed", run ("IAP purchase calvavex.pcd.unlockall"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.removeAds));
		Assert.True (shown ("lock2"));
		IAP.paid = true;
		run ("IAP purchase calvavex.pcd.removeads");
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.removeAds));
		Assert.True (shown ("lock2"));
		// Clearing the prefs first shows that unlocking levels leaves removeAds at 0 while it
		// hides lock1 to lock10.
		PlayerPrefs.DeleteAll ();
		run ("LevelSelection toggleStorePanel true", "IAP purchase calvavex.pcd.unlocklevels");
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.removeAds));
		Assert.False (shown ("lock10"));
		Assert.True (shown ("lock11"));
		Assert.False (shown ("storePanel"));
	}

	[Fact]
	public void gamePlayOpensTheChosenLevelWithTheCarOrFromElevenTheHelicopter ()
	{
		// Level 3 opens with the car and level 12 with the helicopter. The siren, built active,
		// must be hidden once the scene has started.
		GameConstants.activeLevel = 3;
		var output = run ("load GamePlay");
		Assert.True (shown ("level3"));
		Assert.True (shown ("playerCar"));
		Assert.False (shown ("playerHeli"));
		Assert.False (shown ("siren"));
		Assert.Contains ("GameAnalytics: progression Start GamePlay:Level 3", output);
		GameConstants.activeLevel = 12;
		run ("load GamePlay");
		Assert.True (shown ("level12"));
		Assert.True (shown ("playerHeli"));
		Assert.True (shown ("heliCam"));
		Assert.False (shown ("playerCar"));
		Assert.False (shown ("mainCam"));
	}

	[Fact]
	public void theNextButtonIsHiddenOnlyOnTheLastLevel ()
	{
		GameConstants.activeLevel = 15;
		run ("load GamePlay");
		Assert.False (shown ("nextBtn"));
		GameConstants.activeLevel = 10;
		run ("load GamePlay");
		Assert.True (shown ("nextBtn"));
	}

	[Fact]
	public void theBriefingSlidesInAndBackThenTheUIShowsAndPauseHoldsIt ()
	{
		GameConstants.activeLevel = 2;
		// Pausing right after load and waiting 100 frames leaves the canvas hidden. After resume,
		// 51 frames are not enough, and 15 more show it.
		run ("load GamePlay", "GamePlayManager pauseGame", "wait 10");
		Assert.Equal ("Drive Car to Hospital pick Agent and drop Him to Beach.", text ("dialogText"));
		Assert.True (shown ("pausePanel"));
		Assert.False (shown ("mainCanvas"));
		run ("GamePlayManager resumeGame", "wait 5");
		Assert.False (shown ("pausePanel"));
		Assert.False (shown ("mainCanvas"));
		run ("wait 1.5");
		Assert.True (shown ("mainCanvas"));
	}

	[Fact]
	public void thePickupPlaysTheStretcherCutThenTheDropCompletesTheLevel ()
	{
		// The 7 seconds cover the briefing. Entering the pickup hides the canvas, agent and drop;
		// they are still hidden 21 frames later and shown again 60 frames after that.
		run ("LevelSelection selectLevel 1", "LevelSelection toGamePlay", "wait 7", "enter pickup", "wait 2");
		Assert.False (shown ("mainCanvas"));
		Assert.False (shown ("agent"));
		Assert.False (shown ("drop"));
		run ("wait 6");
		Assert.True (shown ("mainCanvas"));
		Assert.True (shown ("drop"));
		var output = run ("enter drop", "wait 2");
		Assert.True (shown ("levelCompletePanel"));
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.Contains ("Chartboost: interstitial", output);
		Assert.Contains ("GameAnalytics: progression Complete GamePlay:Level 1", output);
	}

	[Fact]
	public void theRateUsPanelComesOnTheThirdCompletionAndNeverAfterRating ()
	{
		// rateUsCount starts at 1 from the constructor. The panel must show on the third
		// completion only, and rating then stores 1 and opens the rating link.
		run ("load GamePlay");
		for (int completion = 1; completion <= 6; completion++) {
			run ("GamePlayManager LevelComplete");
			Assert.Equal (completion == 3, shown ("rateUsPanel"));
			run ("GamePlayManager toggleRateUs false");
			if (completion == 3)
				run ("GamePlayManager rateUs");
		}
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.rateUs));
		Assert.Contains ("OpenURL: " + GameConstants.rateUsLink, log.ToString ());
	}

	[Fact]
	public void levelFailShowsItsPanelAndTheConfirmPanelBackAndForth ()
	{
		var output = run ("load GamePlay", "GamePlayManager GameOver");
		Assert.True (shown ("levelFailPanel"));
		Assert.Contains ("Chartboost: interstitial", output);
		Assert.Contains ("GameAnalytics: progression Fail GamePlay:Level 1", output);
		// The confirm panel and the fail panel must swap in both directions.
		run ("GamePlayManager toggleConfirmPanel true");
		Assert.True (shown ("confirmPanel"));
		Assert.False (shown ("levelFailPanel"));
		run ("GamePlayManager toggleConfirmPanel false");
		Assert.False (shown ("confirmPanel"));
		Assert.True (shown ("levelFailPanel"));
	}

	[Fact]
	public void restartReplaysTheLevelNextLevelMovesOnAndTheMainMenuReloadsTheInterstitial ()
	{
		GameConstants.activeLevel = 4;
		// Restarting after a completion or after a failure must reload level 4; gotoNextLevel then
		// loads level 5.
		run ("load GamePlay", "GamePlayManager LevelComplete", "GamePlayManager restartGame");
		Assert.True (shown ("level4"));
		run ("GamePlayManager GameOver", "GamePlayManager restartGameFail");
		Assert.True (shown ("level4"));
		Assert.False (shown ("levelFailPanel"));
		run ("GamePlayManager LevelComplete", "GamePlayManager gotoNextLevel");
		Assert.True (shown ("level5"));
		var output = run ("GamePlayManager toMainMenu");
		Assert.False (shown ("GamePlayManager"));
		// Counted over the whole log: one AdMob interstitial up to the main menu, then a second
		// after the next failed restart. The stub's interstitial is spent by a show, so a load
		// must happen in between.
		Assert.Single (Regex.Matches (output, "AdMob interstitial"));
		output = run ("load GamePlay", "GamePlayManager restartGameFail");
		Assert.Equal (2, Regex.Matches (output, "AdMob interstitial").Count);
	}

	[Fact]
	public void changeControlsSwitchesTheSteeringWheelAndTheSirenToggles ()
	{
		// Program starts with steering-wheel control on and the ButtonBtn sprite. One
		// changeControls gives off and steeringBtn, and a second restores both.
		run ("load GamePlay", "GamePlayManager changeControls", "GamePlayManager toggleSiren");
		var car = GameObject.Find ("playerCar").GetComponent<RCCCarControllerV2> ();
		var button = GameObject.Find ("changeControlsBtn").GetComponent<Image> ();
		Assert.False (car.steeringWheelControl);
		Assert.Equal ("steeringBtn", button.sprite.name);
		Assert.True (shown ("siren"));
		run ("GamePlayManager changeControls", "GamePlayManager toggleSiren");
		Assert.True (car.steeringWheelControl);
		Assert.Equal ("ButtonBtn", button.sprite.name);
		Assert.False (shown ("siren"));
	}

	[Fact]
	public void aUnityRewardedAdSkipsOneLevelOnceUnityAdsIsInitialized ()
	{
		// No frame has run after the direct LoadScene and SendMessage, and Unity Ads is not ready.
		// "wait 0.1" is exactly one frame, after which the ad skips level 1.
		Advertisement.isInitialized = false;
		SceneManager.LoadScene ("GamePlay");
		GameObject.Find ("GamePlayManager").SendMessage ("ShowRewardedAd");
		Assert.Equal ("No Reward At the Moment", text ("rewardText"));
		Assert.Equal (1, GameConstants.activeLevel);
		run ("wait 0.1", "GamePlayManager ShowRewardedAd");
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.Equal (2, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
	}

	[Fact]
	public void anAdmobRewardedVideoSkipsExactlyOneLevelAfterGamePlayLoadedTwice ()
	{
		// One rewarded-video instance is shared across scenes. One reward must move level 1 to 2
		// only, and the spent ad then gives the no-reward text.
		run ("load GamePlay", "GamePlayManager restartGameFail", "wait 1", "GamePlayManager showAdmobRewardedVideo");
		Assert.Equal (2, GameConstants.activeLevel);
		run ("GamePlayManager showAdmobRewardedVideo");
		Assert.Equal ("No Reward At the Moment", text ("rewardText"));
		Assert.Equal (2, GameConstants.activeLevel);
	}

	[Fact]
	public void quittingLogsThePlayTime ()
	{
		run ("load GamePlay", "wait 2");
		Application.Quit ();
		Assert.Matches ("GameAnalytics: design GamePlay:MinutesPlayed:GreaterThan\\w+:", log.ToString ());
	}

	[Fact]
	public void terrainSurfaceReadsTheTexturesUnderAWorldPosition ()
	{
		var terrain = new GameObject ("terrain").AddComponent<Terrain> ();
		terrain.transform.position = new Vector3 (100, 0, 200);
		terrain.terrainData = new TerrainData { size = new Vector3 (40, 0, 20), alphamaps = new float [2, 4, 3] };
		terrain.terrainData.alphamaps [1, 2, 0] = 0.3f;
		terrain.terrainData.alphamaps [1, 2, 2] = 0.7f;
		terrain.terrainData.alphamaps [0, 0, 1] = 0.5f;
		Terrain.activeTerrain = terrain;
		// (125, 215) lies (25, 15) into the 40 by 20 terrain at (100, 200). Those fractions, 0.625
		// and 0.75, over 4 by 2 cells give 2.5 and 1.5, and truncating them gives cell [1, 2],
		// where texture 2 leads. The corner reads cell [0, 0], where texture 1 leads.
		Assert.Equal (new [] { 0.3f, 0, 0.7f }, TerrainSurface.GetTextureMix (new Vector3 (125, 0, 215)));
		Assert.Equal (2, TerrainSurface.GetMainTexture (new Vector3 (125, 0, 215)));
		Assert.Equal (1, TerrainSurface.GetMainTexture (new Vector3 (100, 0, 200)));
	}

	[Fact]
	public void adsShowUntilTheyAreRemoved ()
	{
		Advertisement.Initialize (GameConstants.UnityAndroidAdID);
		// Only the log written since each pass began is compared: all three ads with removeAds 0,
		// none with 1. Each pass reloads the interstitial first.
		for (int removeAds = 0; removeAds <= 1; removeAds++) {
			PlayerPrefs.SetInt (GameConstants.removeAds, removeAds);
			var start = log.ToString ().Length;
			TsAdsManager.InitializeAdmobInterstitial ();
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.ShowChartboost ();
			TsAdsManager.ShowUnityAd ();
			Assert.Equal (removeAds == 0 ? "AdMob interstitial: YOUR_ADMOB_INTERSTITIAL_ID\nChartboost: interstitial\nUnity Ads: video\n" : "", log.ToString ().Substring (start));
		}
	}
}
