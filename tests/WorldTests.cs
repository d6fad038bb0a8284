/*
 * Covers systems around play: music and sound gating by prefs, image effect shader parameters,
 * spline helper components, the store's cash to gold to weapon trades, and Play Games sign-in,
 * scores and achievements. Tests act through the host and prefs and check the log and drawn
 * output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void MusicTurnsToAttackWhenAnEnemyAppearsAndSoundsWaitWhileOff()
	{
		Open(2);
		Assert.Equal(1, Count("Music plays: GameMusicAttack (loop)"));
		Assert.Equal(1, Count("Sound plays: enemyAlert"));
		PlayerPrefs.SetInt("Music", 1);
		Host.Load(2);
		GameObject enemy = Find("Enemy1");
		enemy.SetActive(false);
		Find("Enemy2").SetActive(false);
		Host.Frames(5);
		// A Music pref of 1 mutes: the solo track waits until the pref returns to 0, then plays as
		// the latest log line.
		Assert.DoesNotContain("Music plays: GameMusicAlone (loop)", Host.log);
		PlayerPrefs.SetInt("Music", 0);
		Host.Frame();
		Assert.Equal("Music plays: GameMusicAlone (loop)", Host.log.Last());
		enemy.SetActive(true);
		Host.Frame();
		// Re-enabling an enemy switches back to attack music and plays the alert again.
		Assert.Equal(2, Count("Music plays: GameMusicAttack (loop)"));
		Assert.Equal(2, Count("Sound plays: enemyAlert"));
		Host.Key(null);
		PlayerPrefs.SetInt("Sound", 1);
		SoundManager.ninjaGun = SoundManager.ninjaKnife = true;
		Host.Frames(30);
		// Sound pref 1 also holds back weapon sounds. After it returns to 0, the gun fires within
		// 15 frames and the knife throw follows within 10 more.
		Assert.Equal(0, Count("Sound plays: ninjaGunFire") + Count("Sound plays: ninjaKnifeThrow"));
		PlayerPrefs.SetInt("Sound", 0);
		Host.Frames(15);
		Assert.Equal(1, Count("Sound plays: ninjaGunFire"));
		Assert.Equal(0, Count("Sound plays: ninjaKnifeThrow"));
		Host.Frames(10);
		Assert.Equal(1, Count("Sound plays: ninjaKnifeThrow"));
	}

	[Fact]
	public void ImageEffectsPassRampAndSquaredThresholdEachFrame()
	{
		Open(2);
		Find("Camera").GetComponent<ColorCorrectionEffect>().textureRamp = new Texture { name = "sepia" };
		Host.Frame();
		Assert.True(Drawn("_RampTex=sepia"));
		Open(3);
		Find("Camera").GetComponent<EdgeDetectEffect>().threshold = 0.5f;
		Host.Frame();
		// The edge threshold reaches the shader squared, so 0.5 becomes 0.25.
		Assert.True(Drawn("_Treshold=0.25"));
	}

	[Fact]
	public void SplineHelpersSwitchOffAndToggleHiding()
	{
		Open(2);
		GameObject spline = Find("Spline");
		Assert.False(spline.GetComponent<EVRILIXSplineC>().enabled || spline.GetComponent<EVRILIXSplineF>().enabled
			|| spline.GetComponent<EVRILIXSplineI>().enabled || spline.GetComponent<EVRILIXSplineN>().enabled);
		EVRILIXSplineN n = spline.GetComponent<EVRILIXSplineN>();
		n.ToggleHideFlags(true);
		// Hiding sets HideInHierarchy on both the component and the transform; unhiding resets the
		// transform to None.
		Assert.Equal(HideFlags.HideInHierarchy, n.hideFlags);
		Assert.Equal(HideFlags.HideInHierarchy, spline.transform.hideFlags);
		n.ToggleHideFlags(false);
		Assert.Equal(HideFlags.None, spline.transform.hideFlags);
	}

	[Fact]
	public void StoreTurnsCashToGoldAndGoldToWeapons()
	{
		Open(1);
		PlayerPrefs.SetInt("Cash", 300);
		foreach (string b in new[] { "store", "cashPage", "gold1", "gold1", "gold3", "back", "knivesPage", "knives1", "back", "arrowsPage", "arrows1" }) Tap(b);
		// Starting from 300 cash, these purchases leave 100 cash, no gold, and 5 knives and 5
		// arrows.
		Assert.Equal(new[] { 100, 0, 5, 5 }, new[] { "Cash", "Gold", "KnifeCount", "ArrowCount" }.Select(PlayerPrefs.GetInt));
		Assert.False(Drawn("notEnoughGold"));
		Tap("arrows2");
		Host.Frame();
		Assert.True(Drawn("notEnoughGold"));
		Host.Frames(50);
		Assert.False(Drawn("notEnoughGold"));
		// Without gold, the second arrow pack shows a warning for under 50 frames and the arrow
		// count does not change.
		Assert.Equal(5, PlayerPrefs.GetInt("ArrowCount"));
		Tap("back");
		Tap("back");
		Assert.True(MenuManager.isMenu && !MenuManager.isStore);
	}

	[Fact]
	public void AchievementsAndScoresAreReportedOnceAndMenuButtonsOpenTheirScreens()
	{
		Open(1);
		Host.Frames(3);
		Assert.Equal(1, Count("Play Games sign-in succeeded"));
		Assert.Equal(1, Count("Score reported: id-MostKillsLID 0"));
		PlayerPrefs.SetInt("Kills", 20);
		PlayerPrefs.SetInt("LevelsDone", 2);
		Host.Frames(3);
		// Reaching 20 kills and 2 levels reports each of four achievements exactly once, and
		// nothing else.
		foreach (string a in new[] { "Kills10AID", "Kills20AID", "Level1AID", "Level2AID" }) Assert.Equal(1, Count("Achievement reported: id-" + a + " 100"));
		Assert.Equal(4, Host.log.Count(l => l.StartsWith("Achievement")));
		Tap("achievements");
		Assert.Equal(1, Count("Achievements screen shown"));
		string saved = Path.GetTempFileName();
		Host.SavePrefs(saved);
		Host.Reset();
		Host.LoadPrefs(saved);
		File.Delete(saved);
		Host.Load(1);
		Host.Frames(3);
		// After the prefs round trip, sign-in no longer happens by itself; tapping leaderboards
		// signs in first and then opens the screen.
		Assert.DoesNotContain("Play Games sign-in succeeded", Host.log);
		Tap("leaderboards");
		Host.Frame();
		// The sign-in and screen lines are the fifth and fourth entries from the end of the log.
		Assert.Equal(new[] { "Play Games sign-in succeeded", "Leaderboards screen shown" }, Host.log.Skip(Host.log.Count - 5).Take(2));
		Assert.Equal(1, Count("Score reported: id-MostKillsLID 20"));
		// The new score is reported, but achievements already reported stay unreported after the
		// prefs round trip.
		Assert.DoesNotContain("Achievement reported: id-Kills10AID 100", Host.log);
	}
}
