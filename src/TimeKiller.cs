/*
 * Destroys its game object lifeTime seconds after it is enabled.
 */
using UnityEngine;

public class TimeKiller : MonoBehaviour {

	public float lifeTime = 1.0f;
	
	void OnEnable () {
		Destroy (gameObject, lifeTime);
	}
}
