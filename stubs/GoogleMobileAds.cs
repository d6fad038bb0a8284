// Stand-in for the Google Mobile Ads (Admob) SDK (not the real one): keeps what is loaded and logs what a player would see.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView {
		string unit;
		AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			unit = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) { Debug.Log ("Admob banner shown at " + position + ": " + unit); }

		public void Destroy () { Debug.Log ("Admob banner destroyed"); }
	}

	public class InterstitialAd {
		readonly AdSlot slot = new AdSlot ("Admob interstitial");

		public InterstitialAd (string adUnitId) {}

		public void LoadAd (AdRequest request) { slot.ready = true; }

		public bool IsLoaded () { return slot.ready; }

		public void Show () { slot.Show (); }
	}
}
