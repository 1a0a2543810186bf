// Stand-in for AdMob (GoogleMobileAds.Api), a service: a load succeeds at once, a shown ad is logged and used up,
// a shown rewarded video rewards.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class Reward : EventArgs
	{
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			// Loaded at once here; a real AdMob load is asynchronous and can fail.
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Debug.Log ("AdMob interstitial: " + adUnitId);
			loaded = false;
		}

		public void Destroy ()
		{
			loaded = false;
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		public event EventHandler<Reward> OnAdRewarded;
		string loadedAdUnitId;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loadedAdUnitId = adUnitId;
		}

		public bool IsLoaded ()
		{
			return loadedAdUnitId != null;
		}

		public void Show ()
		{
			Debug.Log ("AdMob rewarded video: " + loadedAdUnitId);
			loadedAdUnitId = null;
			// AdMob rewards only after the video has been watched.
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
