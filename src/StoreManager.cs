/*
 * Draws an immediate-mode GUI store while MenuManager.isStore is set, letting the player spend
 * Gold on knives or arrows and spend Cash on Gold. All balances live in PlayerPrefs under Gold,
 * Cash, KnifeCount and ArrowCount, and each purchase reads and writes those keys directly.
 * selectionIndex picks the screen: 0 is the category picker, 1 gold conversion, 2 knives and 3
 * arrows. The top-left button steps back to the picker, or from the picker returns to the main
 * menu. A knife or arrow purchase without enough Gold shows a warning texture for about a second.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public GUISkin storeguiSkin;

	public Texture storeBg, storeSelectionScreen, goldconversionBg, knivesBg, arrowBg;
	public Texture notEnoughGold;

	/// <summary>
	/// Defaults to 0; since the store can only be closed from screen 0, reopening it always starts
	/// at the category picker.
	/// </summary>
	private int selectionIndex;

	/// <summary>
	/// Parallel arrays indexed by the three buttons on each screen: a Value entry is the price and
	/// an Amount entry is the quantity granted. Each needs at least three entries, or pressing the
	/// third button throws IndexOutOfRangeException.
	/// </summary>
	public int[]knifeBuyValue; 
	public int[]knifeBuyAmount;
	public int[]arrowBuyValue;  
	public int[]arrowBuyAmount;
	public int[]goldBuyValue;
	public int[]goldBuyAmount; 

	/// <summary>
	/// Set when a knife or arrow purchase lacks Gold and cleared by FalseGold; while it is true the
	/// warning texture covers the middle of the screen.
	/// </summary>
	private bool noEnoughGold;

	// Use this for initialization
	void Start () {
		// Scales the balance-label font with screen width at 15 points per 500 pixels, using
		// integer division: width 1000 gives 30, and width 1080 gives 16200/500 = 32.
		storeguiSkin.customStyles[3].fontSize = Screen.width*15/500;
	}	

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI ()
	{
		if(MenuManager.isStore)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), storeBg);
			GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f, Screen.height*0.7f), storeSelectionScreen);

			// Category buttons have empty text, so their look comes entirely from skin styles 0 to
			// 2; each press only changes selectionIndex.
			if(selectionIndex == 0)
			{
				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[0]))
				{
					selectionIndex = 1;
				}
				if(GUI.Button(new Rect(Screen.width*0.375f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[1]))
				{
					selectionIndex = 2;
				}
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[2]))
				{
					selectionIndex = 3;
				}	
			}

			if(selectionIndex == 2)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f, Screen.height*0.7f), knivesBg);
				// Gold is shown on the right and knife stock on the left, both read fresh from
				// PlayerPrefs on every GUI event.
				GUI.Label(new Rect(Screen.width*0.775f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("Gold"), storeguiSkin.customStyles[3]);
				GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("KnifeCount"), storeguiSkin.customStyles[3]);

				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[4]))
				{
					// The check uses >=, so spending exactly all Gold is allowed: with Gold 100
					// and price 100 the balance ends at 0. Stock is added before Gold is deducted.
					if(PlayerPrefs.GetInt("Gold") >= knifeBuyValue[0])
					{
						PlayerPrefs.SetInt("KnifeCount",PlayerPrefs.GetInt("KnifeCount") + knifeBuyAmount[0]);
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - knifeBuyValue[0]);
					}
					else
					{
						noEnoughGold = true;
						// Each failed press queues its own FalseGold, so the warning clears one
						// second after the earliest pending failure.
						Invoke("FalseGold", 1);
					}
				}
				if(GUI.Button(new Rect(Screen.width*0.375f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[5]))
				{
					if(PlayerPrefs.GetInt("Gold") >= knifeBuyValue[1])
					{
						PlayerPrefs.SetInt("KnifeCount", PlayerPrefs.GetInt("KnifeCount") + knifeBuyAmount[1]);	
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - knifeBuyValue[1]);
					}
					else
					{
						noEnoughGold = true;
						Invoke("FalseGold", 1);
					}
				}
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[6]))
				{
					if(PlayerPrefs.GetInt("Gold") >= knifeBuyValue[2])
					{
						PlayerPrefs.SetInt("KnifeCount", PlayerPrefs.GetInt("KnifeCount") + knifeBuyAmount[2]);
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - knifeBuyValue[2]);
					}
					else
					{
						noEnoughGold = true;
						Invoke("FalseGold", 1);
					}
				}
			}

			// The arrow screen mirrors the knife screen, using styles 7 to 9, the ArrowCount key
			// and the arrow price and amount arrays.
			if(selectionIndex == 3)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f, Screen.height*0.7f), arrowBg);
				GUI.Label(new Rect(Screen.width*0.775f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("Gold"), storeguiSkin.customStyles[3]);
				GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("ArrowCount"), storeguiSkin.customStyles[3]);

				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[7]))
				{
					if(PlayerPrefs.GetInt("Gold") >= arrowBuyValue[0])
					{
						PlayerPrefs.SetInt("ArrowCount",PlayerPrefs.GetInt("ArrowCount") + arrowBuyAmount[0]);
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - arrowBuyValue[0]);
					}
					else
					{
						noEnoughGold = true;
						Invoke("FalseGold", 1);
					}
				}
				if(GUI.Button(new Rect(Screen.width*0.375f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[8]))
				{
					if(PlayerPrefs.GetInt("Gold") >= arrowBuyValue[1])
					{
						PlayerPrefs.SetInt("ArrowCount",PlayerPrefs.GetInt("ArrowCount") + arrowBuyAmount[1]);
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - arrowBuyValue[1]);
					}
					else
					{
						noEnoughGold = true;
						Invoke("FalseGold", 1);
					}
				}
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[9]))
				{
					if(PlayerPrefs.GetInt("Gold") >= arrowBuyValue[2])
					{
						PlayerPrefs.SetInt("ArrowCount",PlayerPrefs.GetInt("ArrowCount") + arrowBuyAmount[2]);
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - arrowBuyValue[2]);
					}
					else
					{
						noEnoughGold = true;
						Invoke("FalseGold", 1);
					}
				}
			}

			// Converts Cash into Gold. Unlike the knife and arrow screens, a shortfall does
			// nothing and shows no warning. Its balances come from the shared labels drawn below.
			if(selectionIndex == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.15f,Screen.width*0.8f, Screen.height*0.7f), goldconversionBg);

				if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[10]))
				{
					// Same >= rule as the other screens: Cash equal to the price is enough, and
					// Gold is credited before Cash is deducted.
					if(PlayerPrefs.GetInt("Cash") >= goldBuyValue[0])
					{
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + goldBuyAmount[0]);
						PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - goldBuyValue[0]);
					}
				}	
				if(GUI.Button(new Rect(Screen.width*0.375f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[11]))
				{
					if(PlayerPrefs.GetInt("Cash") >= goldBuyValue[1])
					{
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + goldBuyAmount[1]);
						PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - goldBuyValue[1]);
					}
				}	
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.325f,Screen.width*0.25f, Screen.height*0.5f), string.Empty, storeguiSkin.customStyles[12]))
				{
					if(PlayerPrefs.GetInt("Cash") >= goldBuyValue[2])
					{
						PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + goldBuyAmount[2]);
						PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - goldBuyValue[2]);
					}
				}	
			}

			// The back button's width and height both come from screen height, so it keeps its
			// shape on any width.
			if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.01f,Screen.height*0.35f, Screen.height*0.125f), string.Empty, storeguiSkin.customStyles[13]))
			{
				// From the picker it leaves the store by flipping MenuManager's static flags; from
				// any other screen it returns to the picker.
				if(selectionIndex == 0)
				{
					MenuManager.isStore = false;
					MenuManager.isMenu = true;
				}
				else
				{
					selectionIndex = 0;
				}
			}

			// Screens 0 and 1 show Gold on the left and Cash on the right, the same spots where
			// the knife and arrow screens show stock and Gold.
			if(selectionIndex < 2)
			{
				GUI.Label(new Rect(Screen.width*0.55f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("Gold"), storeguiSkin.customStyles[3]);
			}
			if(selectionIndex < 2)
			{
				GUI.Label(new Rect(Screen.width*0.775f,Screen.height*0.22f,Screen.width*0.03f, Screen.height*0.04f),"" + PlayerPrefs.GetInt("Cash"), storeguiSkin.customStyles[3]);
			}

			// Drawn last so the warning appears above every other store element.
			if(noEnoughGold)
				GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.6f, Screen.height * 0.6f), notEnoughGold);
		}
	}

	/// <summary>
	/// Runs through Invoke one second after a failed purchase and hides the warning.
	/// </summary>
	void FalseGold()
	{
		noEnoughGold = false;
	}
}
