using UnityEngine;

/// <summary>
/// Switched off by EnemyDie when the enemy dies.
/// </summary>
public class PatrolingEnemy : MonoBehaviour {

}
