using UnityEngine;

/// <summary>
/// The hero's health. Enemies take it down; at 0 or below the level is lost.
/// </summary>
public class PlayerHealthDeath : MonoBehaviour {

	public int playerHealth;

	// Update is called once per frame
	void Update () {
		if (playerHealth <= 0) {
			GameManager.GameOver = true;
		}
	}
}
