// Stand-in for Chartboost (ChartboostSDK), a service: an interstitial is only logged.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public class Chartboost
	{
		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost: interstitial");
		}
	}
}
