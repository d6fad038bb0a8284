// Stand-in for the Heyzap SDK (not the real one): keeps what is fetched and logs what a player would see.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) { Debug.Log ("Heyzap started: " + publisherId); }

	public static void showMediationTestSuite () { Debug.Log ("Heyzap mediation test suite shown"); }
}

public static class HZInterstitialAd {
	internal static bool available;

	public static void fetch () { available = true; }

	public static bool isAvailable () { return available; }

	public static void show () {
		if (available) {
			available = false;
			Debug.Log ("Ad shown: Heyzap interstitial");
		}
	}
}

public static class HZVideoAd {
	internal static bool available;

	public static void fetch () { available = true; }

	public static bool isAvailable () { return available; }

	public static void show () {
		if (available) {
			available = false;
			Debug.Log ("Ad shown: Heyzap video");
		}
	}
}

public static class HZIncentivizedAd {
	internal static bool available;

	public static void fetch () { available = true; }

	public static bool isAvailable () { return available; }

	public static void show () {
		if (available) {
			available = false;
			Debug.Log ("Ad shown: Heyzap incentivized");
		}
	}
}
