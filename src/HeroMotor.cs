using UnityEngine;

/// <summary>
/// Switched off by GameManager or EnemyDie when the level or the enemy ends.
/// </summary>
public class HeroMotor : MonoBehaviour {

}
