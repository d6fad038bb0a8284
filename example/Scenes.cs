// The build list: what Unity's scene files would hold (objects, components, Inspector values), built on the engine stand-in.
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Clearing first keeps the indices fixed if Register runs twice: Splash 0, Menu 1, Level1
		// to Level5 at 2 to 6, and AdTest 7.
		Host.scenes.Clear();
		Host.Scene("Splash", Splash);
		Host.Scene("Menu", Menu);
		for (int i = 1; i <= 5; i++)
		{
			// The for variable is shared by all iterations, so each lambda needs its own copy;
			// without it every level would be built when i is already 6.
			int n = i;
			Host.Scene("Level" + n, () => Level(n));
		}
		Host.Scene("AdTest", AdTest);
	}

	static void Splash()
	{
		Add<SplashScript>(new GameObject("Splash"));
		AdSetup();
	}

	static void Menu()
	{
		var menu = new GameObject("Menu");
		// One GUIStyle per name, in the order given.
		Add<MenuManager>(menu).menuSkin = Skin("play", "store", "music", "sound");
		StoreManager s = Add<StoreManager>(menu);
		s.storeguiSkin = Skin("cashPage", "knivesPage", "arrowsPage", "count", "knives1", "knives2", "knives3",
			"arrows1", "arrows2", "arrows3", "gold1", "gold2", "gold3", "back");
		s.goldBuyValue = new[] { 100, 250, 500 };
		s.goldBuyAmount = new[] { 10, 30, 70 };
		// The chained assignment gives knives and arrows the same array instances, so a change to
		// one price list also changes the other.
		s.knifeBuyValue = s.arrowBuyValue = new[] { 10, 25, 50 };
		s.knifeBuyAmount = s.arrowBuyAmount = new[] { 5, 15, 35 };
		LeaderboardAchievement l = Add<LeaderboardAchievement>(menu);
		// Every public string field gets "id-" followed by its own field name, so a field named X
		// holds "id-X".
		foreach (FieldInfo f in typeof(LeaderboardAchievement).GetFields().Where(f => f.FieldType == typeof(string)))
			f.SetValue(l, "id-" + f.Name);
		l.leaderguiSkin = Skin("achievements", "leaderboards");
		AdCaller(true);
	}

	static void AdTest()
	{
		AdSetup();
		AdCaller(true);
		Add<AdButtons>(new GameObject("AdButtons"));
	}

	// The ad codes for the five moments, their fetch from the server, and the SDKs' ids.
	static void AdSetup()
	{
		// DB, dataFetchScript and InitializeSDK share the object named DB, which the tests reach
		// through Find("DB").
		var g = new GameObject("DB");
		DB db = Add<DB>(g);
		db.DefaultLoad = "1";
		db.DefaultPause = "2";
		db.DefaultGameOver = "3";
		db.DefaultLevelClear = "4";
		db.DefaultReward = "7";
		dataFetchScript fetch = Add<dataFetchScript>(g);
		fetch.Account = "DemoStudio";
		fetch.gameAbbrev = "ninja";
		InitializeSDK sdk = Add<InitializeSDK>(g);
		sdk.HeyzapID = "heyzap-demo";
		sdk.AdmobInter = "admob-interstitial-demo";
		sdk.AdmobBanner = "admob-banner-demo";
		sdk.UnityID = "unity-demo";
	}

	static void AdCaller(bool menu)
	{
		AdCallerScript a = Add<AdCallerScript>(new GameObject("AdCallerObject"));
		// Menu and AdTest pass true and get a launch ad and a banner; levels pass false and get
		// neither.
		a.launchAd = a.displayBanner = menu;
		a.intendedAdPosition = AdPosition.Bottom;
	}

	// What every level holds, then the level's enemies and goal.
	static void Level(int n)
	{
		GameManager gm = Add<GameManager>(new GameObject("GameManager"));
		gm.gameSkin = Skin("resume", "retry", "menu", "next", "hud", "pause");
		gm.levelObj.name = "Level" + n + "Goal";
		AdCaller(false);
		var sound = new GameObject("SoundManager");
		// The AudioSource goes on first, so it is already on the object when SoundManager is
		// added.
		sound.AddComponent<AudioSource>();
		Add<SoundManager>(sound);
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		// Odd levels get colour correction with the grayscale ramp shader and even levels get edge
		// detection; Level3, for example, is odd.
		ImageEffectBase effect = n % 2 == 1 ? (ImageEffectBase)Add<ColorCorrectionEffect>(camera) : Add<EdgeDetectEffect>(camera);
		effect.shader = new Shader { name = n % 2 == 1 ? "Hidden/Grayscale Ramp" : "Hidden/Edge Detect X" };

		GameObject hero = Body("Hero", "Player", 0, 0);
		hero.AddComponent<PlayerHealthDeath>().playerHealth = 100;
		hero.AddComponent<HeroAnim>();
		hero.AddComponent<HeroMotor>();
		hero.AddComponent<HeroCamera>();
		hero.AddComponent<Animation>();
		// Child takes y then z, so the punch and kick collider sits one unit in front of the hero,
		// at local (0, 0, 1).
		Child(hero, "PunchKick", "punchKick", 0, 1).AddComponent<Collider>();
		// A second arrow, knife and bullet, under the same names, for when the first are used up.
		string[] weapons = { "arrow", "knife", "bullet", "sword", "arrow", "knife", "bullet" };
		// The name is capitalised and the tag stays lowercase. With x = -20 - 5*(i%4) and z =
		// -5*(i/4), i=0 is Arrow at (-20, 0, 0), i=3 is Sword at (-35, 0, 0) and i=6 is the second
		// Bullet at (-30, 0, -5).
		for (int i = 0; i < weapons.Length; i++)
			Add<arrowThrowDamage>(Body(char.ToUpper(weapons[i][0]) + weapons[i].Substring(1), weapons[i], -20 - 5 * (i % 4), -5 * (i / 4)));
		var spline = new GameObject("Spline");
		spline.AddComponent<EVRILIXSplineC>();
		spline.AddComponent<EVRILIXSplineF>();
		spline.AddComponent<EVRILIXSplineI>();
		spline.AddComponent<EVRILIXSplineN>();

		GameObject e1 = Enemy("Enemy1", "Enemy", -5, 15, false), e2 = Enemy("Enemy2", "Enemy", 5, 20, true), goal;
		// Levels 1 and 3 both end at a trigger 30 units ahead, a Bag or an Exit, with the same
		// BagLevel1Condition watching the first two enemies.
		if (n == 1 || n == 3)
		{
			goal = new GameObject(n == 1 ? "Bag" : "Exit");
			goal.transform.position = new Vector3(0, 0, 30);
			goal.AddComponent<Collider>().isTrigger = true;
			BagLevel1Condition bag = goal.AddComponent<BagLevel1Condition>();
			bag.enemy1 = e1;
			bag.enemy2 = e2;
		}
		else if (n == 2)
		{
			goal = Body("GirlFriend", "Untagged", 0, 30);
			goal.AddComponent<GirlFriendLevel2Condition>();
		}
		else if (n == 4)
		{
			// In level 4 the goal is a third enemy, and the condition is given all three.
			goal = Enemy("Enemy3", "Enemy", 0, 25, false);
			new GameObject("Goal").AddComponent<Level4Condition>().enemies = new[] { e1, e2, goal };
		}
		else
		{
			// The boss carries no Enemy tag and has 300 health against the usual 100.
			goal = Enemy("Boss", "Untagged", 0, 30, true);
			goal.GetComponent<EnemyDie>().enemyHealth = 300;
			new GameObject("Goal").AddComponent<Level5Condition>().Boss = goal;
		}
		// Only level 3 adds this extra enemy with its own condition.
		if (n == 3) Enemy("OtherEnemy", "Enemy", 10, 10, false).AddComponent<Level3OtherEnemyCondition>();
		ArrowDirection arrow = Add<ArrowDirection>(new GameObject("ObjectiveArrow"));
		// Every branch above sets goal, so the arrow always has a target.
		arrow.target = goal.transform;
		arrow.yOffset = 3;
		arrow.rotationSpeed = 5;
	}

	static GameObject Enemy(string name, string tag, float x, float z, bool pistol)
	{
		GameObject e = Body(name, tag, x, z);
		e.AddComponent<Animation>();
		EnemyAttack attack = Add<EnemyAttack>(e);
		attack.pistolEnabled = pistol;
		// Pistol enemies attack from 10 units away and melee enemies from 2.
		attack.attackDistance = pistol ? 10 : 2;
		attack.attackDamage = 5;
		attack.RunSpeed = 3;
		attack.gunPos = Child(e, name + "Gun", "Untagged", 0, 1).transform;
		attack.BulletEnemy = Host.Prefab(new GameObject("EnemyBullet") { tag = "bullet" });
		attack.BulletEnemy.AddComponent<Rigidbody>();
		attack.BulletEnemy.AddComponent<Collider>();
		EnemyDie die = Add<EnemyDie>(e);
		die.enemyHealth = 100;
		die.CashAward = 100;
		die.arrowIn = Child(e, name + "ArrowIn", "Untagged", 0, 1);
		die.knifeIn = Child(e, name + "KnifeIn", "Untagged", 0, 1);
		die.bloodEffect = Host.Prefab(new GameObject("Blood"));
		die.bloodEffect.AddComponent<TimeKiller>();
		die.deadReplace = Host.Prefab(new GameObject(name + "Corpse"));
		deadKnifeArrowShow corpse = die.deadReplace.AddComponent<deadKnifeArrowShow>();
		corpse.arrowInDead = Child(die.deadReplace, "ArrowInDead", "Untagged", 0, 0);
		corpse.knifeInDead = Child(die.deadReplace, "KnifeInDead", "Untagged", 0, 0);
		// The stuck arrow and knife markers, on the living enemy and on its corpse, all start
		// hidden.
		foreach (GameObject g in new[] { die.arrowIn, die.knifeIn, corpse.arrowInDead, corpse.knifeInDead }) g.SetActive(false);
		e.AddComponent<PatrolingEnemy>();
		Child(e, name + "HealthBar", "Untagged", 0, 2).AddComponent<EnemyHealthBar>();
		return e;
	}

	static GameObject Body(string name, string tag, float x, float z)
	{
		// Every body stands on the ground plane (y 0) with a Rigidbody and a Collider.
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, 0, z);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Child(GameObject parent, string name, string tag, float y, float z)
	{
		var g = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, because setting the parent keeps the world
		// position; only the later local offset places the child relative to its parent.
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(0, y, z);
		return g;
	}

	static GUISkin Skin(params string[] styles)
	{
		// A skin holds only custom styles, one per name.
		return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}

	// The component with each of its art and sound fields given an asset named after the field.
	static T Add<T>(GameObject g) where T : Component, new()
	{
		// AddComponent has already run Host.Enabled for the new component before any field is
		// filled here or by the caller. Only public fields that are still null and declared
		// exactly as Texture, AudioClip or AnimationClip get an asset, so a Texture field named bg
		// receives a Texture named bg.
		T c = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.GetValue(c) == null && new[] { typeof(Texture), typeof(AudioClip), typeof(AnimationClip) }.Contains(f.FieldType))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				f.SetValue(c, asset);
			}
		return c;
	}
}
