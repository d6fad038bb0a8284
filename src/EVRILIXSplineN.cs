/*
 * Disables itself on Start and offers a toggle that sets or clears HideInHierarchy on both this
 * component and its transform.
 */
using UnityEngine;

public class EVRILIXSplineN : MonoBehaviour {
  #region Mono
  private void Start() {
    enabled = false;
  }
  #endregion

  #region Public
  public void ToggleHideFlags(bool bIsHidden) {
    if (bIsHidden) {
      hideFlags = HideFlags.HideInHierarchy;
      transform.hideFlags = HideFlags.HideInHierarchy;
    } else {
      hideFlags = HideFlags.None;
      transform.hideFlags = HideFlags.None;
    }
  }
  #endregion
} // class
