/*
 * Steps through the screen flow: splash to menu, menu toggles and store, the level intro, pause,
 * game over and level clear. Each test taps named buttons through the host and checks the loaded
 * level, drawn textures, analytics and ad log lines, and saved prefs.
 */
using UnityEngine;
using Xunit;

public class FlowTests : Play
{
	[Fact]
	public void SplashShowsTitleThenAKeyOpensTheMenu()
	{
		Open(0, null);
		Assert.True(Drawn("titleScreen"));
		Host.Key(null);
		// One key press on the splash shows a single large activity indicator and loads the menu.
		Assert.Equal(1, Count("Activity indicator shown: Large"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSwitchesMusicAndSoundOpensStoreAndPlays()
	{
		Open(1);
		Tap("music");
		Tap("sound");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Tap("music");
		// Each tap flips the stored flag between 1 and 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Tap("store");
		Host.Frame();
		Assert.True(MenuManager.isStore && !MenuManager.isMenu);
		Assert.True(Drawn("storeBg") && !Drawn("play"));
		Tap("back");
		Tap("play");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelWaitsUnderItsGoalForAKeyAndStocksWeaponsOnlyOnce()
	{
		Open(2);
		Vector3 start = Find("Enemy1").transform.position;
		Host.Frames(10);
		// Before the key press enemies hold still under the goal text. After it the goal hides,
		// play starts, and the HUD shows $0 and 5.
		Assert.Equal(start, Find("Enemy1").transform.position);
		Assert.True(Drawn("Level1Goal"));
		Host.Key(null);
		Host.Frame();
		Assert.False(Drawn("Level1Goal"));
		Assert.NotEqual(start, Find("Enemy1").transform.position);
		Assert.True(Drawn("$0") && Drawn("5"));
		PlayerPrefs.SetInt("KnifeCount", 2);
		Host.Load(3);
		Host.Frame();
		// A knife count already in prefs survives loading the next level, while arrows start at 5.
		Assert.Equal(2, PlayerPrefs.GetInt("KnifeCount"));
		Assert.Equal(5, PlayerPrefs.GetInt("ArrowCount"));
	}

	[Fact]
	public void PauseFreezesThenResumesRestartsOrGoesToMenu()
	{
		Open(2);
		Host.Key(null);
		Host.Key("Escape");
		// Escape pauses at once by zeroing timeScale, and the pause screen and interstitial show
		// on the next frame.
		Assert.Equal(0, Time.timeScale);
		Host.Frame();
		Assert.True(Drawn("gamePauseTex"));
		Assert.Equal(new[] { "Heyzap interstitial" }, Shown());
		Tap("resume");
		Assert.Equal(1, Time.timeScale);
		Tap("pause");
		Tap("retry");
		// Retry reloads Level1, so its scene line appears twice, and pausing again logs a second
		// pause screen.
		Assert.Equal(2, Count("Scene: Level1"));
		Host.Key(null);
		Host.Key("Escape");
		Tap("menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		foreach (string s in new[] { "Gamed Paused", "Game Resumed", "Game Restart", "Level to Menu" })
			Assert.Contains("Analytics screen: " + s, Host.log);
		Assert.Equal(2, Count("Analytics screen: Gamed Paused"));
	}

	[Fact]
	public void HeroKilledByEnemiesEndsTheLevelWithRetryAndMenu()
	{
		Open(2);
		Host.Key(null);
		Host.Frames(400);
		Assert.True(GameManager.GameOver);
		Assert.True(Drawn("gameOverTex"));
		Assert.Equal(1, Count("Analytics screen: Game Over"));
		Assert.Contains("Chartboost interstitial", Shown());
		Tap("retry");
		Host.Frame();
		Assert.False(GameManager.GameOver);
		Assert.Equal("Level1", Application.loadedLevelName);
		// Game over is set by hand to bring the end screen back so the menu button can be tested
		// after retry.
		GameManager.GameOver = true;
		Host.Frame();
		Tap("menu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ClearedLevelSavesProgressAndOffersNextRetryAndMenu()
	{
		Open(3);
		Host.Key(null);
		Hit("GirlFriend", "Hero");
		Host.Frame();
		Assert.True(Drawn("gameClearTex") && Drawn("next"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCleared"));
		// Clearing this level saves 1 levels cleared and 3 levels done, shows a video ad and
		// offers next, which loads Level3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsDone"));
		Assert.Contains("Heyzap video", Shown());
		Tap("next");
		Host.Frame();
		Assert.Equal("Level3", Application.loadedLevelName);
		GameManager.LevelCleared = true;
		Host.Frame();
		Tap("retry");
		Host.Frame();
		Assert.Equal(2, Count("Scene: Level3"));
		GameManager.LevelCleared = true;
		Host.Frame();
		Tap("menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Clearing Level3 later raises levels cleared to 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsCleared"));
	}
}
