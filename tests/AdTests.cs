/*
 * Runs the example scenes through the host and checks the ad flow: the code each moment gets, the
 * network each code shows, and how the codes are fetched. A moment is raised by setting its
 * PlayerPrefs flag and running a frame, and outcomes are read back from Host.log. For each test,
 * AdServerTests starts the ad-codes server on a free loopback port and makes it HttpClient's
 * default proxy, so every URL the game requests reaches that server whatever its host. Dispose
 * removes the proxy, stops the server and deletes its data file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using AdConfigServer;
using UnityEngine;
using Xunit;

public class AdTests : Play
{
	static void Moment(string flag)
	{
		// Raises the flag and runs one frame; the fallback test shows the flags read 0 again
		// afterwards.
		PlayerPrefs.SetInt(flag, 1);
		Host.Frame();
	}

	[Fact]
	public void AdCodesGetDefaultsOnlyWhereNoneIsStored()
	{
		// Scene 0 is Splash, whose DB supplies the defaults: onLoad gets DefaultLoad "1" and
		// onRewardVideo gets DefaultReward "7".
		Open(0, null);
		Assert.Equal("1", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("7", PlayerPrefs.GetString("onRewardVideo"));
		// Reloading Splash keeps a stored code: onPause stays 5 rather than returning to
		// DefaultPause 2, and the log names code 5 Unity Ads.
		PlayerPrefs.SetString("onPause", "5");
		Host.Load(0);
		Host.Frames(2);
		Assert.Equal("5", PlayerPrefs.GetString("onPause"));
		Assert.Contains("On Pause = Unity Ads", Host.log);
	}

	[Fact]
	public void SplashStartsTheAdSdks()
	{
		Open(0, null);
		Assert.Contains("Heyzap started: heyzap-demo", Host.log);
		Assert.Contains("Unity Ads initialized: unity-demo", Host.log);
		Assert.Equal("admob-interstitial-demo", PlayerPrefs.GetString("AdmobInter"));
		Assert.Equal("admob-banner-demo", PlayerPrefs.GetString("AdmobBanner"));
	}

	[Fact]
	public void EachMomentShowsItsNetworkOrFallsBackInOrder()
	{
		// Scene 7 is AdTest, which has the menu's ad caller, so opening it already shows the Admob
		// banner at the bottom.
		Open(7);
		AdCallerScript ads = Find("AdCallerObject").GetComponent<AdCallerScript>();
		Assert.Contains("Admob banner shown at Bottom: admob-banner-demo", Host.log);
		Moment("Pause");
		Moment("Pause");
		Moment("GameOver");
		Moment("LevelClear");
		Moment("LevelClear");
		// The reward ad is available before the first reward moment and no longer available after
		// it.
		Assert.True(ads.isRewardVideo());
		Moment("RewardVideo");
		Assert.False(ads.isRewardVideo());
		Moment("RewardVideo");
		foreach (string code in new[] { "5", "6", "0", "9" })
		{
			PlayerPrefs.SetString("onPause", code);
			Moment("Pause");
		}
		// Eleven moments give ten ads here: the pause with code 0 shows nothing and logs "No ad
		// here", and code 9 is reported as an invalid value from the server.
		Assert.Equal(new[] { "Admob interstitial", "Heyzap interstitial", "Chartboost interstitial", "Chartboost interstitial",
			"Heyzap video", "Chartboost interstitial", "Heyzap incentivized", "Unity Ads", "Unity Ads", "Unity Ads" }, Shown());
		Assert.Equal(1, Count("No ad here"));
		Assert.Equal(1, Count("Invalid value from server, so show Admob"));
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("Pause"), PlayerPrefs.GetInt("RewardVideo") });
	}

	[Fact]
	public void WithNoAdmobMomentTheFallbacksSkipTheAdmobInterstitial()
	{
		Open(7, "0,2,0,0,0");
		Moment("Pause");
		Moment("Pause");
		PlayerPrefs.SetString("onPause", "1");
		Moment("Pause");
		// With these codes no pause shows an Admob interstitial, even after onPause is switched to
		// 1.
		Assert.Equal(new[] { "Heyzap interstitial", "Unity Ads", "Unity Ads" }, Shown());
		Assert.DoesNotContain(Host.log, l => l.StartsWith("NullReferenceException"));
	}

	[Fact]
	public void AdTestPanelFiresEachMomentAndDestroysTheBanner()
	{
		Open(7);
		Assert.Contains("Heyzap mediation test suite shown", Host.log);
		foreach (string button in new[] { "Load", "Pause", "GameOver", "LevelClear", "RewardVideo" }) Tap(button);
		Host.Frame();
		// The counts cover the whole log since opening, so there are six "In show ads" lines for
		// five buttons tapped.
		Assert.Equal(6, Count("In show ads"));
		foreach (string shown in new[] { "Show Heyzap interstitial", "Show Chartboost interstitial", "Show Heyzap video ad", "Show Heyzap reward video" })
			Assert.Equal(1, Count(shown));
		Assert.Equal(2, Count("Show Admob interstitial"));
		Tap("Destroy Banner");
		Assert.Equal(1, Count("Admob banner destroyed"));
	}
}

// The ad codes fetched from the stand-in server, reached through the proxy setting as the README says.
public class AdServerTests : Play, IDisposable
{
	readonly string data = Path.GetTempFileName();
	readonly Server server;

	public AdServerTests()
	{
		// Each line holds an account, a game id and a reply, matching the Account DemoStudio and
		// gameAbbrev ninja set in Scenes.AdSetup; the tests read the reply's first three codes
		// back from onLoad, onPause and onGameOver.
		File.WriteAllText(data, "DemoStudio ninja 5,0,6,2,1\n");
		server = new Server(data);
		// Start(0) lets the system pick a free port and returns it. As a proxy, the server
		// receives absolute URLs, and its Uri handling reduces them to a path such as
		// /getdata/DemoStudio.php.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Start(0));
	}

	public void Dispose()
	{
		HttpClient.DefaultProxy = NoServer;
		server.Stop();
		File.Delete(data);
	}

	[Fact]
	public void SplashStoresTheServersCodesAndTheAdsFollowThem()
	{
		Open(0, null);
		Host.Frame();
		Assert.Contains("Connection Successful!", Host.log);
		Assert.Equal(new[] { "5", "0", "6" }, new[] { PlayerPrefs.GetString("onLoad"), PlayerPrefs.GetString("onPause"), PlayerPrefs.GetString("onGameOver") });
		// A key press, then a frame: with onLoad now 5, the launch ad shown is Unity Ads.
		Host.Key(null);
		Host.Frame();
		Assert.Contains("Show Unity Video AD", Host.log);
		Assert.Equal(new[] { "Unity Ads" }, Shown());
		// The server rereads its file on every request, so the new reply is served without a
		// restart, and reloading replaces onLoad with 3.
		File.WriteAllText(data, "DemoStudio ninja 3,0,6,2,1\n");
		Host.Load(0);
		Host.Frames(2);
		Assert.Equal("3", PlayerPrefs.GetString("onLoad"));
	}

	[Fact]
	public void FailedFetchKeepsStoredCodesAndDefaultsTheRest()
	{
		// No line matches the account DemoStudio, so the server answers 404 and WWW sets its error
		// to "404 Not Found"; onPause keeps the default 2.
		File.WriteAllText(data, "OtherStudio ninja 5,5,5,5,5\n");
		Open(0, null);
		Host.Frame();
		Assert.Contains("WWW Error: 404 Not Found", Host.log);
		Assert.Equal("2", PlayerPrefs.GetString("onPause"));
		PlayerPrefs.SetString("onPause", "6");
		HttpClient.DefaultProxy = NoServer;
		Host.Load(0);
		Host.Frames(2);
		// The count covers the whole log, so two means both the 404 fetch and the unreachable one
		// logged a failed connection.
		Assert.Equal(2, Count("Connection Failed!"));
		Assert.Equal("6", PlayerPrefs.GetString("onPause"));
	}

	[Fact]
	public void ShortOrNonNumericReplyKeepsTheStoredCodes()
	{
		// A reply with too few codes and one with a word among them both leave the defaults 1 and
		// 2 in place, and Menu (scene 1) then launches the Admob interstitial for code 1.
		foreach (string reply in new[] { "5,0", "5,zero,6,2,1" })
		{
			File.WriteAllText(data, "DemoStudio ninja " + reply + "\n");
			Open(0, null);
			Host.Frame();
			Assert.Equal(new[] { "1", "2" }, new[] { PlayerPrefs.GetString("onLoad"), PlayerPrefs.GetString("onPause") });
			Host.Load(1);
			Host.Frame();
			Assert.Contains("Show Admob interstitial", Host.log);
		}
	}

	[Fact]
	public void PostedFormGetsTheCodesToo()
	{
		Open(0, null);
		// The file is rewritten after opening, so only the POST below can bring in these codes.
		File.WriteAllText(data, "DemoStudio ninja 4,3,2,1,7\n");
		// The server skips the body by its Content-Length and matches only the path and the ID, so
		// the form field plays no part; the host name only reaches the proxy and is never looked
		// up.
		Find("DB").GetComponent<DB>().POST("http://www.adconfig.example/getdata/DemoStudio.php?ID=ninja", new Dictionary<string, string> { { "game", "ninja" } });
		Host.Frame();
		Assert.Equal("4", PlayerPrefs.GetString("onLoad"));
		Assert.Contains("On Launch = Heyzap Video", Host.log);
	}
}
