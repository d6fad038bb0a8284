using UnityEngine;

public class Level4Condition : MonoBehaviour {

	public GameObject[] enemies;
	private bool allDead;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A destroyed GameObject compares equal to null in Unity, so the level counts as clear
		// once every slot is null.
		allDead = true;
		for (int i = 0; i < enemies.Length; i++) {
			if(enemies[i] != null){
				allDead = false;
			}
		}
		if(!allDead){
			return;
		}
		// Runs every frame after clearing, so another delayed call is queued each frame until the
		// scene changes.
		Invoke ("Cleared", 1);
	
	}

	void Cleared(){
		GameManager.LevelCleared = true;
	}
}
