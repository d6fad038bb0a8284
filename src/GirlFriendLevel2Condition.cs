using UnityEngine;

public class GirlFriendLevel2Condition : MonoBehaviour 
{ 

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player") 
		{
			// Touching the player ends the level. GameManager then shows the cleared screen.
			GameManager.LevelCleared = true;
		}
	}

}//script main girlfriend condition level 2
