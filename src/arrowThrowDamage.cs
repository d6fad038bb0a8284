/*
 * Pushes a projectile forward on each physics step according to its tag (arrow, knife or bullet).
 * Once it hits anything not tagged punchKick, it stops pushing, lets gravity act and is destroyed
 * half a second later. Objects tagged sword are destroyed at once on any collision.
 */
using UnityEngine;

public class arrowThrowDamage : MonoBehaviour {

	private bool knifeDone, arrowDone, bulletDone;
	
	void Start()
	{
		knifeDone = true;
		arrowDone = true;
		bulletDone = true;
	}

	void FixedUpdate() {
		if(gameObject.tag == "arrow" && arrowDone)
		{
			// Force scales with fixedDeltaTime: at a 0.02 s step, 500 gives 10 units of force per
			// step.
			gameObject.rigidbody.AddForce(transform.forward * 500 * Time.fixedDeltaTime);
		}
		else if (gameObject.tag == "knife" && knifeDone)
		{
			gameObject.rigidbody.AddForce(transform.forward * 400 * Time.fixedDeltaTime);
		}
		else if(gameObject.tag == "bullet" && bulletDone)
		{
			gameObject.rigidbody.AddForce(transform.forward * 500 * Time.fixedDeltaTime);
		}
	}
	
	RaycastHit hit;
	
	void OnCollisionEnter (Collision other)
	{
		if(other.collider.tag != "punchKick")
		{
			if(gameObject.tag == "bullet")
			{
				Destroy(gameObject, 0.5f);
				bulletDone = false;
				gameObject.rigidbody.useGravity = true;
			}
			else if(gameObject.tag == "knife")
			{
				Destroy(gameObject, 0.5f);
				knifeDone = false;
				gameObject.rigidbody.useGravity = true;
			}
			else if(gameObject.tag == "arrow")
			{
				Destroy(gameObject, 0.5f);
				arrowDone = false;
				gameObject.rigidbody.useGravity = true;
			}
		}
		if(gameObject.tag == "sword")
		{
			Destroy(gameObject);
		}
	}
}
