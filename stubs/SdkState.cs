// Shared state of the SDK stand-ins (not real SDKs): an ad is ready once loaded, cached or fetched and used up
// when shown; Reset (host side) starts each test fresh.
namespace UnityEngine
{
	internal class AdSlot {
		internal bool ready;
		readonly string name;

		internal AdSlot (string name) { this.name = name; }

		internal void Show () {
			if (ready) {
				ready = false;
				Debug.Log ("Ad shown: " + name);
			}
		}
	}

	internal static class SdkState {
		internal static void Reset () {
			ChartboostSDK.Chartboost.interstitial.ready = false;
			ChartboostSDK.Chartboost.rewardedVideo.ready = false;
			HZInterstitialAd.slot.ready = false;
			HZVideoAd.slot.ready = false;
			HZIncentivizedAd.slot.ready = false;
			Advertisements.Advertisement.ready = false;
			Advertisements.Advertisement.allowPrecache = false;
			GooglePlayGames.PlayGamesPlatform.activated = false;
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
			Social.localUser = new LocalUser ();
		}
	}
}
