using UnityEngine;

/// <summary>
/// Keeps the arrow at a fixed offset from the player and turns it smoothly toward the target.
/// </summary>
public class ArrowDirection : MonoBehaviour {
	
	//To point at the target
	public Transform target;
	//For the arrow to follow
	public Transform player;
	
	private Vector3 anchorPosition;
	public float rotationSpeed;
	
	//Anchor Offsets
	public float xOffset, yOffset, zOffset;
	
	
	void Start () {
		
		// Replaces any player set in the Inspector with the object tagged "Player".
		player = GameObject.FindWithTag("Player").transform;
		
	}
	
	
	void Update () {
	
		//Anchor Position
		anchorPosition.x = player.position.x + xOffset;
		// Offsets are in world space, so the arrow does not turn with the player.
		anchorPosition.y = player.position.y + yOffset;
		anchorPosition.z = player.position.z + zOffset;
		
		// The Slerp factor grows with frame time; a rotationSpeed times deltaTime of 1 or more
		// snaps straight to the target.
		transform.position = anchorPosition;
		
		//Pointing at target
		transform.rotation = Quaternion.Slerp (transform.rotation,
		                                       Quaternion.LookRotation (target.position-transform.position),
		                                       rotationSpeed * Time.deltaTime);
		
	}
}
