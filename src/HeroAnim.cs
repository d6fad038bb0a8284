using UnityEngine;

/// <summary>
/// The hero's animation state. EnemyDie reads the flags to tell a punch or kick from a sword hit.
/// </summary>
public class HeroAnim : MonoBehaviour {

	public static bool ninjaStrike, swordActive;
}
