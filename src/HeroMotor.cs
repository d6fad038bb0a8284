using UnityEngine;

/// <summary>
/// Switched off by GameManager when the level ends.
/// </summary>
public class HeroMotor : MonoBehaviour {

}
