using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Starts the ad SDKs and passes Admob unit IDs through PlayerPrefs to AdCallerScript.
/// </summary>
public class InitializeSDK : MonoBehaviour {

	public string HeyzapID;
	public string AdmobInter;
	public string AdmobBanner;
	public string UnityID;

	void Start () {

		HeyzapAds.start (HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

		//Passing the admob IDs
		PlayerPrefs.SetString("AdmobInter", AdmobInter);
		PlayerPrefs.SetString("AdmobBanner", AdmobBanner);

		 
		//Values to initialize Unity ads
		if (Advertisement.isSupported) { // If runtime platform is supported...
			// Lets Unity Ads cache videos ahead of time; the false argument turns test mode off.
			Advertisement.allowPrecache = true;
			Advertisement.Initialize (UnityID, false);
			}
			else {  // If the platform for some reason is not supported
				Debug.Log("Platform not supported for Unity ADs");
			}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
