/*
 * Plays music and sound effects in response to static flags that other code sets. Each Update
 * takes any raised flag, plays its clip on the attached AudioSource and clears that flag. Music
 * plays only while the PlayerPrefs key "Music" is 0, and effects only while "Sound" is 0. Flags
 * raised while their key is nonzero stay set until it returns to 0. Arrow, knife and enemy-death
 * clips play after a fixed delay through Invoke.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip  GameMusicAlone;
	public AudioClip  GameMusicAttack;
	public AudioClip  ninjaPunchKick;
	public AudioClip  ninjaSwordSwing;
	public AudioClip  ninjaSwordHit;  
	public AudioClip  ninjaArrowThrow;
	public AudioClip  ninjaKnifeThrow;
	public AudioClip  ninjaPistolFire; 
	public AudioClip  ninjaGunFire; 
	public AudioClip  ninjaPunchKickOnHit ;

	public AudioClip  enemyDeath; 
	public AudioClip  enemyPistolFire;
	public AudioClip  enemyPunch;
	public AudioClip  enemyAlert; 

	/// <summary>
	/// These are static, so they are shared by every instance; setting one true requests one
	/// playback on the next Update that runs with sound enabled.
	/// </summary>
	public static bool musicAlone, musicAttack, ninjaPunch, ninjaSwing, ninjaHitSword, ninjaArrow, ninjaKnife,
	ninjaPistol, ninjaGun, ninjaPunchHit, ninjaKnifeHit, ninjaArrowHit, ninjaBulletHit, enemyDieB, enemyPistolB, enemyPunchB, enemyAlerted;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("MusicList", 1);
		musicAlone= true;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			// Alone music takes priority: if both flags are set, the attack music waits for a
			// later frame.
			if(musicAlone)
			{
				audio.clip = GameMusicAlone;
				audio.loop=true;
				audio.Play();
				musicAlone = false;
			}
			else if(musicAttack)
			{
				audio.clip = GameMusicAttack;
				audio.loop=true;
				audio.Play ();
				musicAttack = false;

				// The alert cue plays only together with a switch to attack music; an alert flag
				// raised on its own stays pending.
				if(enemyAlerted)
				{
					audio.PlayOneShot(enemyAlert, 0.7f);
					enemyAlerted = false;
				}
			}
		}

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			if(ninjaPunch)
			{
				audio.PlayOneShot(ninjaPunchKick, 0.9f);
				ninjaPunch = false;
			}
			if(ninjaSwing)
			{
				audio.PlayOneShot(ninjaSwordSwing, 0.9f);
				ninjaSwing = false;
			}
			// Four hit flags share one full-volume clip and are all cleared together, so
			// simultaneous hits play it once.
			if(ninjaHitSword || ninjaKnifeHit || ninjaArrowHit || ninjaBulletHit)
			{
				audio.PlayOneShot(ninjaSwordHit);
				ninjaHitSword = false ;
				ninjaKnifeHit = false ;
				ninjaArrowHit = false;
				ninjaBulletHit = false;
			}
			if(ninjaArrow)
			{
				Invoke("ArrowThrow" , 1.3f);
				ninjaArrow = false;
			}
			if(ninjaKnife)
			{
				Invoke("KnifeThrow", 0.4f);
				ninjaKnife = false;
			}
			if(ninjaPistol)
			{
				audio.PlayOneShot(ninjaPistolFire,0.3f);
				ninjaPistol = false;
			}
			if(ninjaGun)
			{
				audio.PlayOneShot(ninjaGunFire);
				ninjaGun= false;
			}
			if(ninjaPunchHit)
			{		
				audio.PlayOneShot(ninjaPunchKickOnHit);
				ninjaPunchHit= false;
			}
			if(enemyDieB)
			{
				Invoke ("EnemyDie" , 0.2f);
				enemyDieB = false;
			}
			if(enemyPistolB)
			{
				audio.PlayOneShot(enemyPistolFire, 0.5f);
				enemyPistolB = false;
			}
			if(enemyPunchB)
			{
				audio.PlayOneShot(enemyPunch, 0.7f);
				enemyPunchB = false;
			}
		}
	}

	void ArrowThrow()
	{
		audio.PlayOneShot(ninjaArrowThrow, 0.7f);
	}

	void KnifeThrow()
	{
		audio.PlayOneShot(ninjaKnifeThrow, 0.7f);
	}

	void EnemyDie()
	{
		audio.PlayOneShot (enemyDeath);
	}
}
