/*
 * Runs one level's on-screen HUD and its pause, game-over and level-cleared overlays. Other
 * scripts set the static GameOver, LevelCleared and GamePaused flags; for example,
 * GirlFriendLevel2Condition sets LevelCleared when the player touches it. Start freezes time
 * behind an objective image until the first key press. OnGUI draws the HUD or an overlay each GUI
 * call, with game over checked first, then cleared, then paused. A repeating GameOverCheck locks
 * the player once the level ends.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public static bool GameOver;
	public static bool LevelCleared;
	public static bool GamePaused;
	/// <summary>
	/// True while the objective image is shown; Update clears it on the first key press.
	/// </summary>
	bool Obj;
	/// <summary>
	/// These three start true and are set false on the first GUI call in their state, so their
	/// PlayerPrefs writes and analytics logs happen once per load.
	/// </summary>
	bool LevelClearedOnce;
	bool GameOverOnce;
	bool PauseOnce;

	/// <summary>
	/// Shown as "$" + Cash in the HUD and reset to 0 in each Start.
	/// </summary>
	public static int Cash;
	
	public 	GUISkin gameSkin;
	public Texture BlackScreen;
	public Texture gamePauseTex;
	public Texture gameOverTex;
	public Texture gameClearTex;
	public Texture Strip;
	public Texture levelObj;
	// Use this for initialization
	void Start () 
	{
		GameOver = false;
		LevelCleared = false;
		GamePaused = false;
		Obj = true;
		// These flags go back to 0 on every level load; OnGUI sets some of them to 1 when a state
		// is first reached.
		PlayerPrefs.SetInt("Pause", 0);
		PlayerPrefs.SetInt("LevelClear", 0);
		PlayerPrefs.SetInt("GameOver", 0);
		PlayerPrefs.SetInt("RewardVideo", 0);
		PlayerPrefs.SetInt("Load", 0);
		LevelClearedOnce = true;
		GameOverOnce = true;
		PauseOnce = true;
		// Time stays frozen until Update sees a key press while the objective image is up.
		Time.timeScale = 0;
		Cash = 0;
		// GameOverCheck runs first after 5 seconds, then every second.
		InvokeRepeating ("GameOverCheck", 5, 1);
		// GetInt returns 0 for a missing key, so the starting counts of 5 are written only once
		// and kept across later loads.
		if(PlayerPrefs.GetInt("OnceInGame")==0)
		{
			PlayerPrefs.SetInt("KnifeCount", 5);
			PlayerPrefs.SetInt("ArrowCount", 5);
			PlayerPrefs.SetInt("OnceInGame", 1);
		}
		// Integer math scales the font with width: 1000 px gives 1000 * 15 / 500 = 30.
		gameSkin.customStyles [4].fontSize = Screen.width * 15 / 500;
		GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (Obj == true) 
		{
			// The first key press hides the objective image and starts time.
			if (Input.anyKeyDown == true)
			{
				Obj = false;
				Time.timeScale = 1;
			}
		}

	}
	void OnGUI()
	{
		if (Obj == true) 
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.6f), levelObj);
		}

		if(GamePaused == false && GameOver == false && LevelCleared == false)
		{
			// Only reachable in normal play; the top-left button or Escape freezes time and opens
			// the pause overlay.
			if(GUI.Button(new Rect(Screen.width * 0.000f, Screen.height * 0.000f, Screen.width * 0.100f, Screen.height * 0.100f), string.Empty, gameSkin.customStyles[5]) || Input.GetKeyDown(KeyCode.Escape))	
			{
				Time.timeScale = 0;
				GamePaused = true;	
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.1f, 0.0f, Screen.width * 0.9f, Screen.height * 0.1f), Strip);
		}
		if (GameOver) 
		{ 
			
			GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), BlackScreen);
			GUI.DrawTexture(new Rect(Screen.width * 0.38f,  Screen.height * 0.125f, Screen.width * 0.2f, Screen.height * 0.1f),gameOverTex);
			// Set on every GUI call, so time stays frozen while this overlay is up.
			Time.timeScale = 0;
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[1]))
			{
				// Reloads the current scene; Load shows a spinner while it loads.
				Application.LoadLevel(Application.loadedLevel);
				Load();
			}
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.60f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[2]))
			{
				// Scene index 1 is the scene that the pause branch logs as going to the menu.
				Application.LoadLevel(1);
				Load();
			}
			if(GameOverOnce)
			{
				GameOverOnce = false;
				PlayerPrefs.SetInt("GameOver", 1);
				GoogleAnalyticsV3.instance.LogScreen("Game Over");
			}
		}
		else if (LevelCleared) 
		{
			if(LevelClearedOnce)
			{
			    LevelClearedOnce = false;
				// The once-flag makes this counter rise by one per clear, not by one per GUI call.
				PlayerPrefs.SetInt("LevelsCleared", PlayerPrefs.GetInt("LevelsCleared")+1);
				PlayerPrefs.SetInt("LevelClear", 1);
				GoogleAnalyticsV3.instance.LogScreen("Level Cleared");
			}
			GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), BlackScreen);
			GUI.DrawTexture(new Rect(Screen.width * 0.38f,  Screen.height * 0.125f, Screen.width * 0.2f, Screen.height * 0.1f),gameClearTex);
			Time.timeScale = 0;
			// The scene named Level5 gets no next button; in other scenes it loads the next build
			// index.
			if(Application.loadedLevelName != "Level5")
			{
				if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.30f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[3]))
				{	
					Application.LoadLevel(Application.loadedLevel+1);
					Load();
				}
			}
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.50f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[1]))
			{
				Application.LoadLevel(Application.loadedLevel);
				Load();
			}
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.70f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[2]))
			{
				Application.LoadLevel(1);
				Load();
			}
			// Stores the current scene index on every GUI call while cleared.
			PlayerPrefs.SetInt("LevelsDone", Application.loadedLevel);
		}
		else if(GamePaused)
		{
			GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), BlackScreen);
			GUI.DrawTexture(new Rect(Screen.width * 0.38f,  Screen.height * 0.125f, Screen.width * 0.2f, Screen.height * 0.1f),gamePauseTex);
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.30f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[0]))
			{
				Time.timeScale = 1;
				GamePaused = false;
				GoogleAnalyticsV3.instance.LogScreen("Game Resumed");
			}
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.50f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[1]))
			{
				Application.LoadLevel(Application.loadedLevel);
				Load();
				GoogleAnalyticsV3.instance.LogScreen("Game Restart");
			}
			if(GUI.Button(new Rect(Screen.width * 0.38f,  Screen.height * 0.70f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles[2]))
			{
				Application.LoadLevel(1);
				Load();
				GoogleAnalyticsV3.instance.LogScreen("Level to Menu");
			}

			// PauseOnce is not set back to true on resume, so this runs only on the first pause of
			// a load.
			if (PauseOnce) 
			{
				PauseOnce = false;
				PlayerPrefs.SetInt("Pause", 1);
				GoogleAnalyticsV3.instance.LogScreen("Gamed Paused");
			}
		}
		
		
		if (GamePaused == false && GameOver == false && LevelCleared == false) 
		{
			GUI.Label (new Rect (Screen.width * 0.275f,  Screen.height * 0.025f, Screen.width * 0.100f, Screen.height * 0.100f), "$" + Cash, gameSkin.customStyles [4]);
			// Knife and arrow counts are read from PlayerPrefs on each call, so changes made
			// elsewhere show at once.
			GUI.Label (new Rect (Screen.width * 0.600f,  Screen.height * 0.025f, Screen.width * 0.100f, Screen.height * 0.100f), string.Empty + PlayerPrefs.GetInt("KnifeCount"), gameSkin.customStyles [4]);
			GUI.Label (new Rect (Screen.width * 0.875f,  Screen.height * 0.025f, Screen.width * 0.100f, Screen.height * 0.100f), string.Empty + PlayerPrefs.GetInt("ArrowCount"), gameSkin.customStyles [4]);
		}
		
	}//END Of OnGUI
	
	void GameOverCheck()
	{
		// Disables the player's control scripts, stops its animation and freezes its rigidbody;
		// this repeats every second because the invoke is never cancelled.
		if (GameOver == true||LevelCleared == true) 
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<HeroAnim>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<HeroMotor>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<HeroCamera>().enabled = false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<HeroAnim>().animation.Stop();
			GameObject.FindGameObjectWithTag("Player").rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
	void Load()
	{
		// Starts the device's large activity spinner right after a scene load is requested.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}
}
