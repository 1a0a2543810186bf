using UnityEngine;
using GoogleMobileAds.Api;

public class RewardedVideo : MonoBehaviour
{
	public GamePlayManager gpm;

	void Awake ()
	{
		RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
	}

	void OnDestroy ()
	{
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
	}

	public void RequestRewardBasedVideo ()
	{
#if UNITY_IOS
		RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), GameConstants.AdmobIOSRewardedVideoID);
#else
		RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), GameConstants.AdmobRewardedVideoID);
#endif
	}

	public void showAdmobRewardedVideo ()
	{
		if (RewardBasedVideoAd.Instance.IsLoaded ()) {
			RewardBasedVideoAd.Instance.Show ();
		} else {
			gpm.rewardText.text = "No Reward At the Moment";
		}
	}

	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		Analytics.LogEvent ("RewardedVideo", "AdmobSkipLevel", GameConstants.activeLevel);
		gpm.nextLevel ();
	}
}
