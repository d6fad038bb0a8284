using UnityEngine;

/// <summary>
/// On the enemy corpse: the arrow and knife left in it, shown by EnemyDie.
/// </summary>
public class deadKnifeArrowShow : MonoBehaviour {

	public GameObject arrowInDead, knifeInDead;
}
