// Stand-in for Google Play Games and Unity's Social API (not the real ones): signs in once activated and logs what a player would see.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform {
		internal static bool activated;

		public static bool DebugLogEnabled { get; set; }

		public static void Activate () {
			activated = true;
			UnityEngine.Debug.Log ("Play Games activated");
		}
	}
}

namespace UnityEngine
{
	public class LocalUser {
		public bool authenticated { get; internal set; }

		/// <summary>
		/// Succeeds exactly when Activate ran and calls back before returning; a real Play Games
		/// sign-in answers later, after contacting Google's servers.
		/// </summary>
		public void Authenticate (Action<bool> callback) {
			authenticated = GooglePlayGames.PlayGamesPlatform.activated;
			Debug.Log (authenticated ? "Play Games sign-in succeeded" : "Play Games sign-in failed");
			if (callback != null) {
				callback (authenticated);
			}
		}
	}

	public static class Social {
		public static LocalUser localUser { get; internal set; } = new LocalUser ();

		public static void ReportProgress (string id, double progress, Action<bool> callback) {
			Debug.Log ("Achievement reported: " + id + " " + progress);
			if (callback != null) {
				callback (localUser.authenticated);
			}
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Debug.Log ("Score reported: " + board + " " + score);
			if (callback != null) {
				callback (localUser.authenticated);
			}
		}

		public static void ShowAchievementsUI () { Debug.Log ("Achievements screen shown"); }

		public static void ShowLeaderboardUI () { Debug.Log ("Leaderboards screen shown"); }
	}
}
