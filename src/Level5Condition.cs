using UnityEngine;

public class Level5Condition : MonoBehaviour {

	public GameObject Boss;

	// Use this for initialization
	void Start () {
		// The boss check begins 20 seconds after start and then repeats every second.
		InvokeRepeating ("GameEnd", 20, 1);
	}
	
	// Update is called once per frame
	void Update () {

	}


	void GameEnd(){
		if (Boss == null) {
			GameManager.LevelCleared = true;
			//win
		}
	}



}
