// Stand-in for the Unity Ads SDK (not the real one): ready once initialised, and logs what a player would see.
namespace UnityEngine.Advertisements
{
	public static class Advertisement {
		internal static bool ready;

		public static bool isSupported { get { return true; } }

		public static bool allowPrecache { get; set; }

		public static void Initialize (string appId, bool testMode) {
			ready = true;
			Debug.Log ("Unity Ads initialized: " + appId);
		}

		public static bool isReady () { return ready; }

		public static void Show () {
			if (ready) {
				Debug.Log ("Ad shown: Unity Ads");
			}
		}
	}
}
