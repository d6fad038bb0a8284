using UnityEngine;

public class BagLevel1Condition : MonoBehaviour {

	public GameObject enemy1;
	public GameObject enemy2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Both enemies must be destroyed; Unity treats destroyed objects as equal to null.
		if ((other.gameObject.tag =="Player") && (enemy1==null) && (enemy2==null)) {
						// Set only on entry, so the player must walk in again after the last enemy
						// dies.
						GameManager.LevelCleared = true;

				} 
	}
}
