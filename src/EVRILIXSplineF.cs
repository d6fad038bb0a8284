/*
 * Turns its own component off in Start and does nothing else.
 */
using UnityEngine;

public class EVRILIXSplineF : MonoBehaviour {
  #region Mono
  private void Start() {
    enabled = false;
  }
  #endregion
}
