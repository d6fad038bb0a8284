// Stand-in for the Heyzap SDK (not the real one): keeps what is fetched and logs what a player would see.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) { Debug.Log ("Heyzap started: " + publisherId); }

	public static void showMediationTestSuite () { Debug.Log ("Heyzap mediation test suite shown"); }
}

public static class HZInterstitialAd {
	internal static readonly AdSlot slot = new AdSlot ("Heyzap interstitial");
	/// <summary>
	/// Ready at once; the Heyzap SDK loads the ad over the network, so isAvailable turns true only
	/// later.
	/// </summary>
	public static void fetch () { slot.ready = true; }
	public static bool isAvailable () { return slot.ready; }
	public static void show () { slot.Show (); }
}

public static class HZVideoAd {
	internal static readonly AdSlot slot = new AdSlot ("Heyzap video");
	public static void fetch () { slot.ready = true; }
	public static bool isAvailable () { return slot.ready; }
	public static void show () { slot.Show (); }
}

public static class HZIncentivizedAd {
	internal static readonly AdSlot slot = new AdSlot ("Heyzap incentivized");
	public static void fetch () { slot.ready = true; }
	public static bool isAvailable () { return slot.ready; }
	public static void show () { slot.Show (); }
}
