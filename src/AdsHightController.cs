/*
 * When enabled, zeroes this object's local position, but only once both manager singletons exist.
 */
using UnityEngine;

public class AdsHightController : MonoBehaviour {
    public bool isTOP = false;
    void OnEnable() {
        if (GameManager.Instance == null) return;
        if (AdMob_Manager.Instance == null) return;

		this.transform.localPosition = Vector3.zero;
    }
}
