/*
 * Draws on-screen test buttons. Each of the first five sets one PlayerPrefs flag to 1, which
 * AdCallerScript polls in Update to show the matching ad. The last button destroys the banner
 * through the AdCallerObject scene object.
 */
using UnityEngine;

public class AdButtons : MonoBehaviour {

	// Use this for initialization


	void Start () {
		// Opens the Heyzap mediation test suite as soon as the scene starts.
		HeyzapAds.showMediationTestSuite ();
	}
	
	// Update is called once per frame
	void Update () {
		

	}

	void OnGUI(){
		//LAUNCH
		if (GUI.Button (new Rect (0, 0, 500, 100), "Load")) {
			PlayerPrefs.SetInt("Load",1);				
		}
		//PAUSE
		if (GUI.Button (new Rect (500, 0, 500, 100), "Pause")) {
			PlayerPrefs.SetInt("Pause",1);						
		}
		//GAMEOVER
		if (GUI.Button (new Rect (0, 500, 500, 100), "GameOver")) {
			PlayerPrefs.SetInt("GameOver",1);						
		}
		//LEVEL CLEAR
		if (GUI.Button (new Rect (500, 500, 500, 100), "LevelClear")) {
			PlayerPrefs.SetInt("LevelClear",1);						
		}
		//Reward
		if (GUI.Button (new Rect (0, 250, 500, 100), "RewardVideo")) {
			PlayerPrefs.SetInt("RewardVideo",1);	
		}

		if (GUI.Button (new Rect (500, 250, 500, 100), "Destroy Banner")) {
			GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();						
		}

	}
}
