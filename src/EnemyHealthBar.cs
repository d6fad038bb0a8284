/*
 * Turns the bar toward the object named Camera each frame and scales its width from the root
 * enemy's health.
 */
using UnityEngine;

public class EnemyHealthBar : MonoBehaviour{

	void Start () {

	}

	void Update () {
	
		transform.LookAt(GameObject.Find("Camera").transform.position);	// ROTATE TO FACE CAMERA/PLAYER //
		
		Vector3 scale = transform.localScale;
		
		if (gameObject.transform.root.gameObject.tag == "Enemy"){ //FOR BODY GUARD
			scale.x = gameObject.transform.root.gameObject.GetComponent<EnemyDie>().enemyHealth * 0.3985513f / 100.0f;
		}else{ //FOR BOSS
			scale.x = gameObject.transform.root.gameObject.GetComponent<EnemyDie>().enemyHealth * 0.7999999f / 100.0f;
		}


		// Negative health gives a negative width, so that value is skipped and the bar keeps its
		// last width.
		if (scale.x >= 0){
			transform.localScale = scale;
		}
	}
}
