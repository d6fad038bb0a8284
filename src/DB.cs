/*
 * Keeps the ad-network code for each of five moments as strings in PlayerPrefs and updates them
 * from a server reply. Start seeds any missing key from the Inspector defaults. GET and POST start
 * a request, pass it to the WaitForRequest coroutine and return it at once. The coroutine parses a
 * comma-separated reply into the five keys, or on error fills only the keys that are still
 * missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {

	/// <summary>
	/// Field positions within the reply; onLoadPlace stays at its default 0, so the reply reads
	/// onLoad, onPause, onGameOver, onLevelClear and onRewardVideo in that order.
	/// </summary>
	private int onLoadPlace;
	private int onPausePlace = 1;
	private int onGameOverPlace = 2;
	private int onLevelClearPlace = 3;
	private int onRewardVideoPlace = 4;
	private bool noConn;

	/// <summary>
	/// Names for logging, indexed by the same codes 0 to 7 that AdCallerScript switches on; code 0
	/// maps to an empty name.
	/// </summary>
	string[] AdNetworks = new string[] {string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward"};

	public string DefaultLoad, DefaultPause, DefaultGameOver, DefaultLevelClear, DefaultReward;


	
	// Use this for initialization
	void Start () {
		
		// Only missing keys are seeded, so codes saved from an earlier reply survive a restart.
		if (!keyExists ("onLoad")) {
			PlayerPrefs.SetString ("onLoad",DefaultLoad);		
		}
		
		if (!keyExists ("onPause")) {
			PlayerPrefs.SetString ("onPause",DefaultPause);		
		}
		
		if (!keyExists ("onGameOver")) {
			PlayerPrefs.SetString ("onGameOver",DefaultGameOver);		
		}
		
		if (!keyExists ("onLevelClear")) {
			PlayerPrefs.SetString ("onLevelClear",DefaultLevelClear);		
		}
		
		if (!keyExists ("onRewardVideo")) {
			PlayerPrefs.SetString ("onRewardVideo",DefaultReward);		
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public WWW GET(string url)
	{
		WWW www = new WWW (url);
		// The returned WWW is still pending; the coroutine handles the reply when it completes.
		StartCoroutine (WaitForRequest (www));
		return www;
	}
	
	public WWW POST(string url, Dictionary<string,string> post)
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string,string> post_arg in post) {
			// Each dictionary entry becomes one form field.
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW (url, form);
		StartCoroutine (WaitForRequest (www));
		return www;
	}
	
	private IEnumerator WaitForRequest(WWW www)
	{
		yield return www; 
		
		if (www.error == null) {
			// For example, a reply of "1,2,3,4,7" stores onLoad "1" (Admob) and onRewardVideo "7"
			// (Heyzap Reward); fields after the fifth are ignored.
			string[] splitDataString = www.text.Split(new char[] {','});
			
			// A reply with fewer than five fields or a field that is not a number is not stored, so
			// the codes saved before stay.
			int code;
			for (int i = onLoadPlace; i <= onRewardVideoPlace; i++) {
				if (i >= splitDataString.Length || !int.TryParse (splitDataString [i], out code)) {
					yield break;
				}
			}
			
			// Stored as raw strings; AdCallerScript parses them in initAds when it starts.
			PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
			PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
			PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
			PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);
			
			Debug.Log("Connection Successful!");
			Debug.Log("Received data = " + www.text);
			
			Debug.Log ("On Launch = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
					   
		} else {
			
			// On a failed request, existing codes are kept and only absent keys take the defaults.
			if (!keyExists ("onLoad")) {
				PlayerPrefs.SetString ("onLoad",DefaultLoad);		
			}
			
			if (!keyExists ("onPause")) {
				PlayerPrefs.SetString ("onPause",DefaultPause);		
			}
			
			if (!keyExists ("onGameOver")) {
				PlayerPrefs.SetString ("onGameOver",DefaultGameOver);		
			}
			
			if (!keyExists ("onLevelClear")) {
				PlayerPrefs.SetString ("onLevelClear",DefaultLevelClear);		
			}
			
			if (!keyExists ("onRewardVideo")) {
				PlayerPrefs.SetString ("onRewardVideo",DefaultReward);		
			}
			
			Debug.Log("Connection Failed!");
			Debug.Log("WWW Error: " + www.error);
			
			
			Debug.Log ("On Launch = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks [int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
					   
		}
	}

	private bool keyExists (string keyID)
	{
		return PlayerPrefs.HasKey (keyID);
	}
}
