using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests
{
	static StringWriter capture ()
	{
		var log = new StringWriter ();
		Console.SetOut (log);
		return log;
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
		Assert.Equal (new [] { 0.3f, 0, 0.7f }, TerrainSurface.GetTextureMix (new Vector3 (125, 0, 215)));
		Assert.Equal (2, TerrainSurface.GetMainTexture (new Vector3 (125, 0, 215)));
		Assert.Equal (1, TerrainSurface.GetMainTexture (new Vector3 (100, 0, 200)));
	}

	[Fact]
	public void adsShowUntilTheyAreRemoved ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.Initialize (GameConstants.UnityAndroidAdID);
		for (int removeAds = 0; removeAds <= 1; removeAds++) {
			PlayerPrefs.SetInt (GameConstants.removeAds, removeAds);
			var log = capture ();
			TsAdsManager.InitializeAdmobInterstitial ();
			TsAdsManager.ShowAdmobInterstitial ();
			TsAdsManager.ShowChartboost ();
			TsAdsManager.ShowUnityAd ();
			Assert.Equal (removeAds == 0 ? "AdMob interstitial: YOUR_ADMOB_INTERSTITIAL_ID\nChartboost: interstitial\nUnity Ads: video\n" : "", log.ToString ());
		}
	}
}
