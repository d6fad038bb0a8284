/*
 * Unlocks Google Play Games achievements and posts leaderboard scores from progress counters kept
 * in PlayerPrefs, and draws two menu buttons that open the achievements and leaderboard screens.
 * Start activates the platform, tries sign-in only on the first run, and arms a one-time score
 * post. While the user is signed in, OnGUI runs every threshold check on each call, and each
 * achievement is reported once and then marked "done" under its own key. The three scores go out
 * on the first signed-in OnGUI pass after Start. Both buttons appear only while MenuManager.isMenu
 * is true.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardAchievement : MonoBehaviour {

	/// <summary>
	/// Achievement IDs set in the Inspector; OnGUI pairs each one with a counter threshold and its
	/// own PlayerPrefs marker key.
	/// </summary>
	public string Kills10AID;
	public string Kills20AID;
	public string Kills50AID;
	public string Kills100AID;

	public string Cash1000AID;
	public string Cash5000AID;
	public string Cash10000AID;
	
	public string Level1AID;
	public string Level2AID;
	public string Level3AID;
	public string Level4AID;
	public string Level5AID;

	public string Levels10TimesAID;
	public string Levels20TimesAID;

	/// <summary>
	/// Leaderboard IDs; each one receives the raw value of one PlayerPrefs counter when scores are
	/// posted.
	/// </summary>
	public string MostKillsLID;
	public string MostLevelsLID;
	public string MostCashLID;

	/// <summary>
	/// customStyles[0] draws the achievements button and customStyles[1] the leaderboard button, so
	/// the skin needs at least two custom styles.
	/// </summary>
	public GUISkin leaderguiSkin;
	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate ();
		PlayGamesPlatform.DebugLogEnabled = true;
		// GetInt returns 0 for a missing key, so sign-in is tried here only on a fresh install;
		// later launches sign in through the menu buttons.
		if (PlayerPrefs.GetInt ("OnceOnly") == 0) {
			Social.localUser.Authenticate ((bool success) => {});
			PlayerPrefs.SetInt ("OnceOnly", 1);
		}
		// Arms the score post, which fires in OnGUI once the user is authenticated, even if
		// sign-in finishes long after Start.
		PlayerPrefs.SetInt ("PostScore", 1);
	}


	void OnGUI() {

		if (Social.localUser.authenticated) {

			// GetString returns empty for a missing key, so empty means "not yet reported". The
			// marker is set whatever the callback reports, so a failed report is not retried.
			// Example: with Kills = 25, Kills10 and Kills20 are both reported on one pass and
			// skipped on every later pass.
			if (PlayerPrefs.GetInt("Kills") >= 10 && PlayerPrefs.GetString("Kills10") == string.Empty) {
				Social.ReportProgress (Kills10AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Kills10", "done");
			}
			if (PlayerPrefs.GetInt("Kills") >= 20 && PlayerPrefs.GetString("Kills20") == string.Empty) {
				Social.ReportProgress (Kills20AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Kills20", "done");
			}
			if (PlayerPrefs.GetInt("Kills") >= 50 && PlayerPrefs.GetString("Kills50") == string.Empty) {
				Social.ReportProgress (Kills50AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Kills50", "done");
			}
			if (PlayerPrefs.GetInt("Kills") >= 100 && PlayerPrefs.GetString("Kills100") == string.Empty) {
				Social.ReportProgress (Kills100AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Kills100", "done");
			}

			if (PlayerPrefs.GetInt("Cash") >= 1000 && PlayerPrefs.GetString("Cash1000") == string.Empty) {
				Social.ReportProgress (Cash1000AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Cash1000", "done");
			}
			if (PlayerPrefs.GetInt("Cash") >= 5000 && PlayerPrefs.GetString("Cash5000") == string.Empty) {
				Social.ReportProgress (Cash5000AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Cash5000", "done");
			}
			if (PlayerPrefs.GetInt("Cash") >= 10000 && PlayerPrefs.GetString("Cash10000") == string.Empty) {
				Social.ReportProgress (Cash10000AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Cash10000", "done");
			}

			if (PlayerPrefs.GetInt("LevelsCleared") >= 10 && PlayerPrefs.GetString("Levels10") == string.Empty) {
				Social.ReportProgress (Levels10TimesAID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Levels10", "done");
			}
			if (PlayerPrefs.GetInt("LevelsCleared") >= 20 && PlayerPrefs.GetString("Levels20") == string.Empty) {
				Social.ReportProgress (Levels20TimesAID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Levels20", "done");
			}

			// LevelsDone is the build index of the level last cleared, unlike LevelsCleared, which
			// counts total clears; the thresholds 1 to 5 map to Level1AID through Level5AID.
			if (PlayerPrefs.GetInt("LevelsDone") >= 1 && PlayerPrefs.GetString("Level1") == string.Empty) {
				Social.ReportProgress (Level1AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Level1", "done");
			}
			if (PlayerPrefs.GetInt("LevelsDone") >= 2 && PlayerPrefs.GetString("Level2") == string.Empty) {
				Social.ReportProgress (Level2AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Level2", "done");
			}
			if (PlayerPrefs.GetInt("LevelsDone") >= 3 && PlayerPrefs.GetString("Level3") == string.Empty) {
				Social.ReportProgress (Level3AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Level3", "done");
			}
			if (PlayerPrefs.GetInt("LevelsDone") >= 4 && PlayerPrefs.GetString("Level4") == string.Empty) {
				Social.ReportProgress (Level4AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Level4", "done");
			}
			if (PlayerPrefs.GetInt("LevelsDone") >= 5 && PlayerPrefs.GetString("Level5") == string.Empty) {
				Social.ReportProgress (Level5AID, 100.0f, (bool success) => {});
				PlayerPrefs.SetString("Level5", "done");
			}



		}

		if (MenuManager.isMenu) {
			// Width and height both come from Screen.width, so the button stays square at any
			// aspect ratio.
			if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.65f, Screen.width * 0.11f, Screen.width * 0.11f), string.Empty, leaderguiSkin.customStyles [0])) {
				if (!Social.localUser.authenticated) {
					// Authenticate is asynchronous, so the screen is shown once sign-in completes.
					Social.localUser.Authenticate ((bool success) => { Social.ShowAchievementsUI (); });
				} else {
					Social.ShowAchievementsUI ();
				}
			}
		}



		if(PlayerPrefs.GetInt("PostScore") == 1 && Social.localUser.authenticated) {
		// Cleared before the reports so the scores are sent once per Start, not on every GUI call.
		PlayerPrefs.SetInt("PostScore", 0);

		Social.ReportScore (PlayerPrefs.GetInt ("Kills"), MostKillsLID, (bool success) => {});
		Social.ReportScore (PlayerPrefs.GetInt ("LevelsCleared"), MostLevelsLID, (bool success) => {});
		Social.ReportScore (PlayerPrefs.GetInt ("Cash"), MostCashLID, (bool success) => {});

		}
	
		if (MenuManager.isMenu) {
			// Same square sizing and sign-in-then-show flow as the achievements button, placed
			// lower and further right.
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.8f, Screen.width * 0.11f, Screen.width * 0.11f), string.Empty, leaderguiSkin.customStyles [1])) {
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate ((bool success) => { Social.ShowLeaderboardUI (); });
			} else {
				Social.ShowLeaderboardUI ();
			}
			}
		}




	}
}
