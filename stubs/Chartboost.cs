// Stand-in for the Chartboost SDK (not the real one): keeps what is cached and logs what a player would see.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost {
		internal static bool interstitial, rewardedVideo;

		public static void cacheInterstitial (CBLocation location) { interstitial = true; }

		public static bool hasInterstitial (CBLocation location) { return interstitial; }

		public static void showInterstitial (CBLocation location) {
			if (interstitial) {
				interstitial = false;
				Debug.Log ("Ad shown: Chartboost interstitial");
			}
		}

		public static void cacheRewardedVideo (CBLocation location) { rewardedVideo = true; }

		public static bool hasRewardedVideo (CBLocation location) { return rewardedVideo; }

		public static void showRewardedVideo (CBLocation location) {
			if (rewardedVideo) {
				rewardedVideo = false;
				Debug.Log ("Ad shown: Chartboost rewarded video");
			}
		}
	}
}
