using UnityEngine;

public class SplashScript : MonoBehaviour {
	
	public Texture titleScreen;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Any held key shows the large activity indicator, then loads scene index 1.
		if(Input.anyKey)	
		{
			Load ();
			Application.LoadLevel(1);
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),titleScreen);
	}
	
	void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
