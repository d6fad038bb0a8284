/*
 * Keeps an enemy's health and ends its life: OnCollisionEnter lowers enemyHealth by an amount set
 * by the other collider's tag and the hero's strike state, and Update handles death once health is
 * zero or below. On death the enemy is replaced by a short-lived corpse object, and cash and a
 * kill are added both to GameManager and to the totals saved in PlayerPrefs. The arrowTrue and
 * knifeTrue flags carry hits from the collision handler to the corpse.
 */
using UnityEngine;

public class EnemyDie : MonoBehaviour {
	
	public int enemyHealth; 

	public GameObject arrowIn;
	public GameObject knifeIn;
	public GameObject bloodEffect;

	public GameObject deadReplace;
	public int CashAward; 

	RaycastHit hit;
	bool deathOnce;

	bool arrowTrue;
	bool knifeTrue;
	 
	void Start () {

	}

	void Update () {	
		// WHEN HEALTH == 0 //
		if(enemyHealth <= 0){
			gameObject.GetComponent<EnemyAttack>().enabled = false;
			gameObject.GetComponent<PatrolingEnemy>().enabled = false;
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			// The flag is set on the first death frame, so the swap and the awards below run only
			// once.
			if (deathOnce == false) { // Not to repeat the death handling over and over //					
				deathOnce = true;
				
				// Destroy is deferred to the end of the frame, so the lines below still read this
				// object's transform.
				Destroy(gameObject);
				GameObject DeadEnemy;
				DeadEnemy = Instantiate(	deadReplace, 
								 gameObject.transform.position, 
								 gameObject.transform.rotation) as GameObject;
				
				Destroy(DeadEnemy, 2);

				if(arrowTrue){
					// Shows the same arrow or knife on the corpse that a hit earlier turned on for
					// the living enemy.
					DeadEnemy.gameObject.GetComponent<deadKnifeArrowShow>().arrowInDead.SetActive(true);
				}

				if(knifeTrue){
					DeadEnemy.gameObject.GetComponent<deadKnifeArrowShow>().knifeInDead.SetActive(true);
				}

				Handheld.Vibrate(); // Vibrate on Android Phone

				
				/// Add Kill Points and Kills //
				GameManager.Cash += CashAward;	
				SoundManager.enemyDieB = true;
				// The saved total grows alongside GameManager.Cash, so the award persists past
				// this session.
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + CashAward);
				PlayerPrefs.SetInt("Kills", PlayerPrefs.GetInt("Kills") + 1);
			}		
		}
	}

	// HITING WITH BULLET DAMAGE //
	void OnCollisionEnter(Collision other) {
		
		// A bullet, arrow or knife takes 100 health, a bare punch or kick 10 and a sword hit 20,
		// so an enemy at 100 falls to one projectile or ten punches.
		if(other.collider.tag == "bullet"){	
			
			Debug.Log("Bullet");
			enemyHealth -= 100;
			
			Destroy(other.gameObject); // Destroy Bullet
			
			GameObject BulletBlood;
			BulletBlood = Instantiate(	bloodEffect, 
							 knifeIn.transform.position, 
							 knifeIn.transform.rotation) as GameObject;
			Destroy(BulletBlood, 1);
			
			SoundManager.ninjaBulletHit = true;
		}else if (other.collider.tag == "punchKick" && HeroAnim.ninjaStrike && !HeroAnim.swordActive){ // PUNCK or KICK with NO SWORD //
			Debug.Log("Punck Kick");
			
			enemyHealth -= 10;
			
			SoundManager.ninjaPunchHit = true;
		}else if (other.collider.tag == "punchKick" && HeroAnim.ninjaStrike && HeroAnim.swordActive){ // SWORD HIT //
			Debug.Log("Sword");
			
			enemyHealth -= 20;
			
			SoundManager.ninjaHitSword = true;
			
			GameObject SwordBlood;
			SwordBlood = Instantiate(	bloodEffect, 
						 knifeIn.transform.position, 
						knifeIn.transform.rotation) as GameObject;
			Destroy(SwordBlood, 1);

		}else if (other.collider.tag == "arrow"){
			Debug.Log("Arrow");
			
			enemyHealth -= 100;
			
			Destroy(other.gameObject); // Destroy Arrow
			arrowIn.SetActive(true);
			arrowTrue = true;
			
			GameObject ArrowBlood;
			ArrowBlood = Instantiate(	bloodEffect, 
						 knifeIn.transform.position, 
						knifeIn.transform.rotation) as GameObject;
			Destroy(ArrowBlood, 1);
			
			SoundManager.ninjaArrowHit = true;

		}else if (other.collider.tag == "knife"){
			Debug.Log("Knife");

			enemyHealth -= 100;
			
			Destroy(other.gameObject); // Destroy Knife
			
			SoundManager.ninjaKnifeHit = true;
			
			GameObject KnifeBlood;
			KnifeBlood = Instantiate(	bloodEffect, 
						 knifeIn.transform.position, 
						knifeIn.transform.rotation) as GameObject;
			Destroy(KnifeBlood, 1);
			knifeIn.SetActive(true);
			knifeTrue = true;
		}
	} // END OF COLLISION ENTER ///
} // END OF SCRIPT ///
