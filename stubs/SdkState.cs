// Resets the state of the SDK stand-ins (not real SDKs) so each test starts fresh.
namespace UnityEngine
{
	internal static class SdkState {
		internal static void Reset () {
			ChartboostSDK.Chartboost.interstitial = false;
			ChartboostSDK.Chartboost.rewardedVideo = false;
			HZInterstitialAd.available = false;
			HZVideoAd.available = false;
			HZIncentivizedAd.available = false;
			Advertisements.Advertisement.ready = false;
			Advertisements.Advertisement.allowPrecache = false;
			GooglePlayGames.PlayGamesPlatform.activated = false;
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
			Social.localUser = new LocalUser ();
		}
	}
}
