/*
 * Keeps an object's left edge at its local origin. Every LateUpdate it measures the left bound of
 * all child renderers and shifts the object along local x by that amount.
 */
using UnityEngine;

// Moves objects individually so that their left boundary is at their relative origin
public class LeftenMe : MonoBehaviour {
  private Renderer[] allRenderers;
  private float originalX;

  Vector2 lbds;
  Quaternion lRot;
  void Awake() {
    allRenderers = GetComponentsInChildren<Renderer>();
    originalX = transform.localPosition.x;
  }

  void LateUpdate () {
    var r = transform.rotation;
    // Skips any frame where the rotation changed since the last one. It moves only when the bounds
    // shifted by a squared distance over 3.
    if (lRot == r) {
      var bds = GetBounds();
      if ((bds - lbds).sqrMagnitude > 3) {
        lbds = bds;
        var lp = transform.localPosition;
        lp.x = originalX;
        // For example, originalX 0 with the left bound 40 units left of the pivot gives a local x
        // of 40.
        lp.x -= bds.x;
        transform.localPosition = lp;
      }
    }
    lRot = r;
  }

  Vector2 GetBounds() {
    try {
      float mnx = 10000;
      float mxx = -10000;

      for (int i = allRenderers.Length; i-- > 0;) {
        mnx = Mathf.Min(allRenderers[i].bounds.min.x, mnx);
        mxx = Mathf.Max(allRenderers[i].bounds.max.x, mxx);
      }
      return new Vector2(mnx - transform.position.x, mxx - transform.position.x);
    } catch {
      // If reading a renderer throws, the list is rebuilt from the current children and the
      // measurement is retried.
      allRenderers = GetComponentsInChildren<Renderer>();
      return GetBounds();
    }
  }
}
