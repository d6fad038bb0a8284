using UnityEngine;

/// <summary>
/// The main menu. StoreManager and LeaderboardAchievement draw only while their flag is set.
/// </summary>
public class MenuManager : MonoBehaviour {

	public static bool isMenu, isStore;

	public GUISkin menuSkin;

	// Use this for initialization
	void Start () {
		// The levels leave time frozen behind their end and pause screens.
		Time.timeScale = 1;
		isMenu = true;
		isStore = false;
	}

	void OnGUI () {
		if (isMenu) {
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [0])) {
				Application.LoadLevel (2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [1])) {
				isStore = true;
				isMenu = false;
			}
			// 0 is on and 1 is off, the values SoundManager reads.
			if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [2])) {
				PlayerPrefs.SetInt ("Music", 1 - PlayerPrefs.GetInt ("Music"));
			}
			if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.height * 0.2f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [3])) {
				PlayerPrefs.SetInt ("Sound", 1 - PlayerPrefs.GetInt ("Sound"));
			}
		}
	}
}
