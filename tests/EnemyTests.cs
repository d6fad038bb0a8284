/*
 * Drives levels through the test host to check enemy behaviour: chasing and attacks, damage per
 * weapon, deaths that leave corpses and pay cash, win and loss conditions per level, thrown
 * weapons, blood and the objective arrow. Each test opens a scene, presses a key to start play,
 * then advances frames or forces collisions and reads names, animations, logs and saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	static Vector3 At(string name) { return Find(name).transform.position; }

	[Fact]
	public void EnemiesChasePunchAndShootThenFreezeWhenTheLevelEnds()
	{
		Open(2);
		Host.Key(null);
		Host.Frames(50);
		// Within 50 frames Enemy1 runs toward the hero and closes to under 15 units. By frame 210
		// Enemy2 is shooting, and by 240 Enemy1 punches and hero health has dropped below 95.
		Assert.Equal("runPunch", Find("Enemy1").GetComponent<Animation>().playing);
		Assert.True(Vector3.Distance(At("Enemy1"), At("Hero")) < 15);
		Host.Frames(160);
		Assert.Equal("attackPistol", Find("Enemy2").GetComponent<Animation>().playing);
		Assert.NotNull(Find("EnemyBullet(Clone)"));
		Assert.Contains("Sound plays: enemyPistolFire", Host.log);
		Host.Frames(30);
		Assert.Equal("attackPunch", Find("Enemy1").GetComponent<Animation>().playing);
		Assert.InRange(Find("Hero").GetComponent<PlayerHealthDeath>().playerHealth, 1, 94);
		Host.Frames(200);
		// An enemy's position is compared across 100 frames after game over, which proves enemies
		// stop moving once the level ends.
		Assert.True(GameManager.GameOver);
		Vector3 end = At("Enemy2");
		Host.Frames(100);
		Assert.Equal(end, At("Enemy2"));
	}

	[Fact]
	public void HitsTakeHealthByWeaponAndDeathLeavesACorpse()
	{
		Open(2);
		Host.Key(null);
		Hit("Enemy1", "PunchKick");
		// A punch without a weapon flag does no damage. The ninja strike takes 10 (100 to 90), and
		// with the sword active as well the next hit takes 20 (90 to 70).
		Assert.Equal(100, Health("Enemy1"));
		HeroAnim.ninjaStrike = true;
		Hit("Enemy1", "PunchKick");
		Assert.Equal(90, Health("Enemy1"));
		HeroAnim.swordActive = true;
		Hit("Enemy1", "PunchKick");
		Assert.Equal(70, Health("Enemy1"));
		Assert.NotNull(Find("Enemy1"));
		// An arrow kills from 70 health and leaves an arrow corpse, while a knife kill leaves a
		// knife corpse. Two kills give two vibrations and 200 cash, saved to prefs along with the
		// kill count.
		Hit("Enemy1", "Arrow");
		Assert.Null(Find("Enemy1"));
		Assert.NotNull(Find("ArrowInDead"));
		Assert.Null(Find("KnifeInDead"));
		Hit("Enemy2", "Knife");
		Assert.NotNull(Find("KnifeInDead"));
		Assert.Equal(2, Count("Phone vibrates"));
		Assert.Equal(200, GameManager.Cash);
		Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("Kills"));
		Host.Frames(100);
		Assert.Null(Find("Enemy1Corpse(Clone)"));
		Open(2);
		GameObject bullet = Find("Bullet");
		Hit("Enemy1", "Bullet");
		Assert.Null(Find("Enemy1"));
		// A destroyed object still holds a C# reference, so Unity's overloaded == is used here
		// instead of Assert.Null to show the bullet was removed on impact.
		Assert.True(bullet == null);
	}

	[Fact]
	public void HealthBarWidthFollowsHealthOnGuardAndBossScales()
	{
		Open(6);
		Host.Key(null);
		Assert.Equal(0.3985513f, Find("Enemy1HealthBar").transform.localScale.x, 5);
		Assert.Equal(2.4f, Find("BossHealthBar").transform.localScale.x, 5);
		HeroAnim.ninjaStrike = true;
		Hit("Enemy1", "PunchKick");
		Host.Frame();
		// The bar width scales with remaining health: 0.3985513 at full health times 90% after the
		// 10 point strike gives 0.3586962.
		Assert.Equal(0.3586962f, Find("Enemy1HealthBar").transform.localScale.x, 5);
	}

	[Fact]
	public void EachLevelIsWonOrLostAsItsConditionSays()
	{
		Open(2);
		Host.Key(null);
		Hit("Hero", "Bag");
		Hit("Enemy1", "Arrow");
		Hit("Enemy2", "Knife");
		// On Level1 the bag only clears the level after both enemies are dead, so the first touch
		// does nothing.
		Assert.False(GameManager.LevelCleared);
		Hit("Hero", "Bag");
		Assert.True(GameManager.LevelCleared);

		Open(4);
		Host.Key(null);
		Hit("OtherEnemy", "Arrow");
		// Killing this enemy is a loss, not a win.
		Assert.True(GameManager.GameOver);

		Open(5);
		Host.Key(null);
		Hit("Enemy1", "Arrow");
		Hit("Enemy2", "Knife");
		Host.Frames(60);
		// Two of three kills are not enough; the level clears only after the third enemy dies.
		Assert.False(GameManager.LevelCleared);
		Hit("Enemy3", "Bullet");
		Host.Frames(60);
		Assert.True(GameManager.LevelCleared);

		Open(6);
		Host.Key(null);
		Hit("Boss", "Arrow");
		Hit("Boss", "Knife");
		Hit("Boss", "Bullet");
		Assert.Null(Find("Boss"));
		Hit("Enemy1", "Arrow");
		Hit("Enemy2", "Knife");
		Host.Frames(900);
		// After the boss and guards die, clearing takes between 900 and 1050 frames and is a win,
		// and this level offers no next button.
		Assert.False(GameManager.LevelCleared);
		Host.Frames(150);
		Assert.True(GameManager.LevelCleared && !GameManager.GameOver);
		Assert.False(Drawn("next"));
	}

	[Fact]
	public void ThrownWeaponsFlyUntilTheyTouchThenDropAndGo()
	{
		Open(2);
		Host.Key(null);
		Host.Frames(2);
		Rigidbody arrow = Find("Arrow").rigidbody;
		Assert.Equal(new Vector3(0, 0, 20), arrow.velocity);
		Hit("Arrow", "Hero");
		Vector3 speed = arrow.velocity;
		Host.Frame();
		// Touching the hero leaves the arrow's velocity unchanged but turns gravity on, so it
		// drops, and it is gone within 25 frames.
		Assert.Equal(speed, arrow.velocity);
		Assert.True(arrow.useGravity);
		Host.Frames(25);
		Assert.True(arrow == null);
		Hit("Sword", "PunchKick");
		// A punch removes a lying sword but not a knife.
		Assert.Null(Find("Sword"));
		Hit("Knife", "PunchKick");
		Assert.NotNull(Find("Knife"));
		Hit("Enemy1", "Bullet");
		Assert.NotNull(Find("Blood(Clone)"));
		Host.Frames(50);
		Assert.Null(Find("Blood(Clone)"));
	}

	[Fact]
	public void ObjectiveArrowFollowsTheHeroAndTurnsToTheGoal()
	{
		Open(2);
		Host.Key(null);
		Find("Hero").transform.position = new Vector3(4, 0, 2);
		Host.Frames(150);
		Transform arrow = Find("ObjectiveArrow").transform;
		Assert.Equal(new Vector3(4, 3, 2), arrow.position);
		Vector3 toBag = At("Bag") - arrow.position;
		// The arrow sits 3 units above the hero and faces the bag. The offset is normalised by
		// dividing by its length from the origin.
		Assert.True(Vector3.Distance(arrow.forward, toBag * (1 / Vector3.Distance(toBag, new Vector3(0, 0, 0)))) < 0.01f);
	}
}
