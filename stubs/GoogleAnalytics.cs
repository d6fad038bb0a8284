// Stand-in for the Google Analytics V3 plugin (not the real one): logs each screen it is told about.
public class GoogleAnalyticsV3 {
	public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3 ();

	public void LogScreen (string title) { UnityEngine.Debug.Log ("Analytics screen: " + title); }
}
