using UnityEngine;

/// <summary>
/// Chases the hero and attacks once within attackDistance. A punch takes 1 health every physics
/// step; the pistol fires once a second from CanFollow.
/// </summary>
public class EnemyAttack : MonoBehaviour {
	 public GameObject player;
	 public AnimationClip runPistol;
	 public AnimationClip runPunch;
	 public AnimationClip attackPistol;
	 public AnimationClip attackPunch;
	 public GameObject BulletEnemy;
	 public Transform gunPos;
	public bool pistolEnabled;
	public int attackDistance;
	public int attackDamage;
	public int RunSpeed;
	private bool canFollow;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player"); //Finding the Player assuming there is only one Player in the game
		canFollow = true;
		SoundManager.enemyAlerted = true;
		
		if (PlayerPrefs.GetInt("MusicList") == 1){ 
			SoundManager.musicAlone = false;
			SoundManager.musicAttack = true;
			PlayerPrefs.SetInt("MusicList", 0);
		}
		
		InvokeRepeating("CanFollow", 1f, 1f);
		InvokeRepeating("GameOverCheck", 3f, 0.1f);
		
		rigidbody.useGravity = true;
		rigidbody.constraints = RigidbodyConstraints.None;
		// X and Z rotations are both frozen, so the enemy does not tip over.
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
		rigidbody.constraints |= RigidbodyConstraints.FreezeRotationX;
		}
	
	void FixedUpdate () {	
		if (player.GetComponent<PlayerHealthDeath>().playerHealth > 0 && !GameManager.GameOver && !GameManager.LevelCleared){ // Check if the player is dead!!	
			transform.forward = player.transform.position - transform.position ; // Looking at the Opponent Position
			 if (Vector3.Distance (gameObject.transform.position, player.transform.position) > attackDistance && canFollow) { //Move towards the Opponent!!
				// Moves along local forward, which was just pointed at the player, so this walks
				// straight at them.
				transform.Translate(Vector3.forward * RunSpeed * Time.smoothDeltaTime);
				if (pistolEnabled){
					animation.CrossFade(runPistol.name, 0.5f);
					}else{
					   animation.CrossFade(runPunch.name, 0.5f);
					}
			 }else{
				if (pistolEnabled){
					animation.CrossFade(attackPistol.name, 0.5f);
				     }else{
					   animation.CrossFade(attackPunch.name, 0.5f);
				} 
			   
				// Punch damage lands on every physics step that gets here. Once canFollow is false
				// the enemy stays here, even out of range, until CanFollow sets it again.
				if (pistolEnabled == false){
					player.GetComponent<PlayerHealthDeath>().playerHealth -= 1; // 1 TIME SAME THING ATTACK PUNCH APPEARS

				}
				
			 	canFollow = false;
			}
		}
		
	}
	
	/// <summary>
	/// Runs every second after a one-second delay: re-enables chasing when out of range, else fires
	/// the pistol or plays the punch sound.
	/// </summary>
	void CanFollow () {
		
		if (Vector3.Distance (gameObject.transform.position, player.transform.position) > attackDistance){
			canFollow = true;
		}
		
		if (canFollow==false && pistolEnabled==true && !GameManager.GameOver && !GameManager.LevelCleared){
			 GameObject tempBullet = Instantiate(BulletEnemy, gunPos.position, gameObject.transform.rotation) as GameObject; // bullet instant
			 
			// Force scales with distance, so far shots fly faster.
			tempBullet.rigidbody.AddForce((player.transform.position - gunPos.position) * 1000.0f * Time.fixedDeltaTime ); // shoot towards the player
			
			SoundManager.enemyPistolB = true;
			
			// Damage does not depend on the bullet hitting: under 3 units costs attackDamage*3,
			// e.g. 5 becomes 15.
			if(Vector3.Distance (gameObject.transform.position, player.transform.position) < 3){
				player.GetComponent<PlayerHealthDeath>().playerHealth -= attackDamage*3; // Close distance else
			}else{
				 player.GetComponent<PlayerHealthDeath>().playerHealth -= attackDamage; // not that close
			}
		
			Destroy(tempBullet, 0.8f);
		}else if(canFollow==false && pistolEnabled==false && !GameManager.GameOver && !GameManager.LevelCleared){
			SoundManager.enemyPunchB = true;
		}
	}

	/// <summary>
	/// Polled every 0.1s from 3s on; huge drag and FreezeAll stop the body, and this script turns
	/// itself off, so unpausing does not revive it.
	/// </summary>
	void GameOverCheck () {
		if(GameManager.GameOver || GameManager.LevelCleared || GameManager.GamePaused){
			gameObject.rigidbody.useGravity = false;
			gameObject.rigidbody.angularDrag = 100000;
			gameObject.rigidbody.drag = 100000;
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll; // FREEZE ALL ROTAIONS AND MOVEMENTS
			gameObject.GetComponent<EnemyAttack>().enabled = false;
		}
	}

}
