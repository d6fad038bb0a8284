/*
 * Shows ads from several networks according to five moment codes stored in PlayerPrefs. Start runs
 * initAds, which reads the codes, preloads the networks they name and then raises the Load flag.
 * Each Update calls showAds for every flag equal to 1 and then clears all five flags. showAds
 * tries the network named by the moment's code first and falls through to other networks that have
 * an ad ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdCallerScript : MonoBehaviour {

	/// <summary>
	/// When true, initAds ends by raising the Load flag, so the launch ad shows on the next Update.
	/// </summary>
	public bool launchAd;
	public bool displayBanner;

	public GoogleMobileAds.Api.AdPosition intendedAdPosition;

	/// <summary>
	/// Left at the default 0, which showAds maps to the onLoad key.
	/// </summary>
	int launchAdValue;

	/// <summary>
	/// Moment indexes passed to showAds; each matches a case in its key switch and a slot in the
	/// initAds code array.
	/// </summary>
	int pauseAdValue = 1;
	int gameOverAdValue = 2;
	int levelClearAdValue = 3;
	int rewardVideoAdValue = 4;

	/// <summary>
	/// The last moment's value: initAds loops 0 through 4 inclusive over five entries.
	/// </summary>
	int lastAdValue = 4;

	/// <summary>
	/// Static, so every instance shares one Admob interstitial and one banner; RequestInterstitial
	/// and RequestBanner replace them.
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;



	//Launch the Launch Ad
	public void displayLaunchAd()
	{
		if (launchAd == true) {
			PlayerPrefs.SetInt ("Load", 1);
			Debug.Log("Calling the launch ad");
		}
	}

  	public void RequestBanner()
	{
		
		// Reads the ad unit id from the AdmobBanner key and places the banner at the
		// Inspector-chosen position.
		bannerView = new BannerView (PlayerPrefs.GetString("AdmobBanner"), AdSize.Banner, intendedAdPosition);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		// Replaces the shared interstitial with a new one that starts loading; showAds calls this
		// again after each Admob show.
		interstitial = new InterstitialAd (PlayerPrefs.GetString("AdmobInter"));
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

	}
	public void destroyBanner()
	{
		if (bannerView != null) {
			bannerView.Destroy();
		}
	}
	// Use this for initialization
	void Start () {
		initAds ();

	}
	
	// Update is called once per frame
	void Update () {

		// Checks run in this order, so if several flags are 1 in one frame, each matching ad is
		// requested in turn.
		if (PlayerPrefs.GetInt ("Load") == 1) {
						showAds (launchAdValue);
				}

		if (PlayerPrefs.GetInt ("Pause") == 1) {
			showAds (pauseAdValue);
		}

		if (PlayerPrefs.GetInt ("GameOver") == 1) {
			showAds (gameOverAdValue);
		}

		if (PlayerPrefs.GetInt ("LevelClear") == 1) {
			showAds (levelClearAdValue);
		}

		if (PlayerPrefs.GetInt ("RewardVideo") == 1) {
			showAds (rewardVideoAdValue);
		}

		// Clears every flag after the checks, so one flag set to 1 triggers one showAds call; a
		// flag set later in the frame, as by OnGUI, is seen on the next Update.
		resetPrefs ();
			
	}

	void resetPrefs()
	{
		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);

	}

	public bool isRewardVideo()
	{
		// True when either network has a rewarded video ready.
		if (Chartboost.hasRewardedVideo (CBLocation.Default) || HZIncentivizedAd.isAvailable ()) {
						return true;
				} else {
						return false;
				}
	}

	void initAds()
	{
		Debug.Log ("Initializing ADs");

		if (displayBanner == true) {
			RequestBanner ();
		}

		// Slot order matches the moment indexes, from slot 0 onLoad to slot 4 onRewardVideo; each
		// key must hold an integer string here.
		int[] adValues = new int[]{int.Parse(PlayerPrefs.GetString ("onLoad")), int.Parse(PlayerPrefs.GetString ("onPause")), int.Parse(PlayerPrefs.GetString ("onGameOver")), int.Parse(PlayerPrefs.GetString ("onLevelClear")), int.Parse(PlayerPrefs.GetString ("onRewardVideo"))}; 

		//Initializing all the ads
		for (int i=0; i<=lastAdValue; i++) {
			// Uses the same codes 0 to 7 that showAds switches on; codes 0 and 5 preload nothing.
			switch (adValues[i]) {
			case 0:
				Debug.Log("No ad to initialize");
				break;
			case 1:
				Debug.Log("Admob initialization");
                // Only codes 1 create the Admob interstitial, so showAds checks that it exists.
                RequestInterstitial();
            	break;
			case 2:
				Debug.Log("Heyzap initialization for interstitial");
				HZInterstitialAd.fetch();
				break;
			case 3:
				Debug.Log("Chartboost initialization");
				Chartboost.cacheInterstitial(CBLocation.Default);
				break;
			case 4:
				Debug.Log("Heyzap initialization for video");
				HZVideoAd.fetch();
				break;
			case 5:
				Debug.Log("Unity Ads initialization");
				//No need to initialize anything for unity
				break;
			case 6:
				Debug.Log("Chartboost Reward Video Initialization");
				Chartboost.cacheRewardedVideo (CBLocation.Default);
				break;
			case 7:	
				Debug.Log("Heyzap Reward Video initialization");
				HZIncentivizedAd.fetch();
				break;
			default:
				Debug.Log("Invalid value from server");
				break;
			}
		}

		//Call the function to display the launch ad at the end
		displayLaunchAd ();
	}

	void showAds(int adPosition)
	{
		Debug.Log ("In show ads");

		string adString = null;

		// Maps the moment index to its PlayerPrefs key; for example, gameOverAdValue 2 selects
		// onGameOver.
		switch (adPosition) {
		case 0: adString = "onLoad";
			break;
		case 1: adString = "onPause";
			break;
		case 2: adString = "onGameOver";
			break;
		case 3: adString = "onLevelClear";
			break;
		case 4:	adString = "onRewardVideo";
			break;
		default:
						Debug.Log ("Invalid value from server");
			break;
		}

		// The stored code picks the first network to try, and each case falls through to others
		// that report an ad ready, showing nothing if none does. For example, onGameOver holding
		// "3" tries Chartboost, then Admob, then Heyzap, then Unity Ads.
		switch(int.Parse(PlayerPrefs.GetString(adString)))
		{
			case 0:	Debug.Log("No ad here");
			   		break;
			case 1:	Debug.Log("Show Admob interstitial");
				if (interstitial != null && interstitial.IsLoaded ()) {
						interstitial.Show ();
						// Starts loading the next Admob interstitial right after one is shown.
						RequestInterstitial ();
			  	} else if (Chartboost.hasInterstitial (CBLocation.Default)) {
						Chartboost.showInterstitial (CBLocation.Default);
						// Recaches so a Chartboost interstitial is ready for the next call.
						Chartboost.cacheInterstitial (CBLocation.Default);
				} else if (HZInterstitialAd.isAvailable ()) {
						HZInterstitialAd.show ();
				} else if (Advertisement.isReady ()) {
						Advertisement.Show ();
				}
					break;
			case 2:	Debug.Log("Show Heyzap interstitial");
				if (HZInterstitialAd.isAvailable()) {
						HZInterstitialAd.show();
				} else if (Chartboost.hasInterstitial (CBLocation.Default)) {
						Chartboost.showInterstitial (CBLocation.Default);
						Chartboost.cacheInterstitial (CBLocation.Default);
				} else if (interstitial != null && interstitial.IsLoaded ()) {
                   interstitial.Show();
                   RequestInterstitial();
				} else if (Advertisement.isReady ()) {
						Advertisement.Show ();
				}
					break;
			case 3:	Debug.Log("Show Chartboost interstitial");
					if (Chartboost.hasInterstitial (CBLocation.Default)) {
						Chartboost.showInterstitial (CBLocation.Default);
						Chartboost.cacheInterstitial (CBLocation.Default);
					} else if (interstitial != null && interstitial.IsLoaded ()) {
							interstitial.Show();
							RequestInterstitial();
					} else if (HZInterstitialAd.isAvailable ()) {
						HZInterstitialAd.show();
					} else if (Advertisement.isReady ()) {
						Advertisement.Show ();
					}
					break;
			case 4: Debug.Log("Show Heyzap video ad");
				// The video code tries Heyzap video, then interstitials and Unity Ads, and tries
				// Admob last.
				if (HZVideoAd.isAvailable()) {
						HZVideoAd.show();
				} else if (Chartboost.hasInterstitial(CBLocation.Default)) {
						Chartboost.showInterstitial(CBLocation.Default);
						Chartboost.cacheInterstitial(CBLocation.Default);
				} else if (HZInterstitialAd.isAvailable ()) {
					HZInterstitialAd.show();
				} else if (Advertisement.isReady()) {
						Advertisement.Show();
				} else if (interstitial != null && interstitial.IsLoaded ()) {
						interstitial.Show();
						RequestInterstitial();
				}	
				break;
			case 5: Debug.Log("Show Unity Video AD");
				if (Advertisement.isReady()) {
						Advertisement.Show();
				} else if (HZVideoAd.isAvailable()) {
						HZVideoAd.show();
				} else if (Chartboost.hasInterstitial(CBLocation.Default)) {
						Chartboost.showInterstitial(CBLocation.Default);
						Chartboost.cacheInterstitial(CBLocation.Default);
				}
				
				break;
			case 6: Debug.Log("Show chartboost reward video");
				// Reward codes fall back only to the other reward network and then Unity Ads.
				if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
						Chartboost.showRewardedVideo (CBLocation.Default);
				} else if (HZIncentivizedAd.isAvailable ()) {
						HZIncentivizedAd.show ();
				} else if (Advertisement.isReady ()) {
					Advertisement.Show ();
				}
				break;
			case 7: Debug.Log("Show Heyzap reward video");
				if (HZIncentivizedAd.isAvailable()) {
						HZIncentivizedAd.show();				
				} else if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
						Chartboost.showRewardedVideo (CBLocation.Default);
				} else if (Advertisement.isReady ()) {
						Advertisement.Show ();
				}
				break;
			// Any other code logs and shows nothing.
			default: Debug.Log("Invalid value from server, so show Admob");
				break;
		}
		}	
}
