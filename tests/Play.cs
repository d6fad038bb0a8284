using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would: fresh prefs, keys, taps on what is drawn, contacts, the log.
public abstract class Play
{
	// Nothing answers the game's fetch unless a test starts the ad-codes server.
	protected static readonly IWebProxy NoServer = new WebProxy("http://127.0.0.1:9");

	static Play() { HttpClient.DefaultProxy = NoServer; }

	// Opens a scene as a fresh launch does, with the ad codes for the five moments stored as the splash leaves them.
	protected static void Open(int scene, string codes = "1,2,3,4,7")
	{
		Host.Reset();
		HeroAnim.ninjaStrike = HeroAnim.swordActive = false;
		typeof(AdCallerScript).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		string[] moments = { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" };
		for (int i = 0; codes != null && i < 5; i++) PlayerPrefs.SetString(moments[i], codes.Split(',')[i]);
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	// Taps the middle of a button as the next frame draws it.
	protected static void Tap(string style)
	{
		Host.Frame();
		Rect r = Host.screen.Last(d => (d.style ?? d.text) == style && d.kind == "button").rect;
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static void Hit(string a, string b)
	{
		Host.Collide(Find(a), Find(b));
		Host.Frame();
	}

	protected static bool Drawn(string text) { return Host.screen.Any(d => d.text == text || d.style == text); }

	protected static int Count(string line) { return Host.log.Count(l => l == line); }

	protected static string[] Shown() { return Host.log.Where(l => l.StartsWith("Ad shown: ")).Select(l => l.Substring(10)).ToArray(); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static int Health(string name) { return Find(name).GetComponent<EnemyDie>().enemyHealth; }
}
