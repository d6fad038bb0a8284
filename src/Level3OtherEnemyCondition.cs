using UnityEngine;

public class Level3OtherEnemyCondition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Destroying this particular enemy ends the level as a loss.
		if (gameObject.GetComponent<EnemyDie> ().enemyHealth <= 0) {
			GameManager.GameOver = true;
		}
	}
}
