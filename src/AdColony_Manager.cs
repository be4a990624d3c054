/*
 * Declares an empty component whose static Instance reference starts as null.
 */
using UnityEngine;

public class AdColony_Manager : MonoBehaviour {
    public static AdColony_Manager Instance = null;
}
