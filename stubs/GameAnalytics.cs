// Stand-in for GameAnalytics (GameAnalyticsSDK), a service: each event is logged on one line.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public static class GameAnalytics
	{
		/// <summary>
		/// This only logs; the real SDK starts a session.
		/// </summary>
		public static void Initialize ()
		{
			Debug.Log ("GameAnalytics: initialized");
		}

		public static void NewDesignEvent (string eventName)
		{
			Debug.Log ("GameAnalytics: design " + eventName);
		}

		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01, string progression02, int score)
		{
			Debug.Log ("GameAnalytics: progression " + progressionStatus + " " + progression01 + ":" + progression02 + " " + score);
		}
	}
}
