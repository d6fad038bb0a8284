// Stand-in for the Chartboost SDK (not the real one): keeps what is cached and logs what a player would see.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost {
		internal static readonly AdSlot interstitial = new AdSlot ("Chartboost interstitial"), rewardedVideo = new AdSlot ("Chartboost rewarded video");

		public static void cacheInterstitial (CBLocation location) { interstitial.ready = true; }

		public static bool hasInterstitial (CBLocation location) { return interstitial.ready; }

		public static void showInterstitial (CBLocation location) { interstitial.Show (); }

		public static void cacheRewardedVideo (CBLocation location) { rewardedVideo.ready = true; }

		public static bool hasRewardedVideo (CBLocation location) { return rewardedVideo.ready; }

		public static void showRewardedVideo (CBLocation location) { rewardedVideo.Show (); }
	}
}
