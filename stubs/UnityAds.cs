// Stand-in for Unity Ads (UnityEngine.Advertisements), a service: ready once initialized; a shown ad is logged and watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return isInitialized;
		}

		public static void Show (string placementId, ShowOptions showOptions = null)
		{
			Debug.Log ("Unity Ads: " + placementId);
			showOptions?.resultCallback (ShowResult.Finished);
		}
	}
}
