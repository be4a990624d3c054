/*
 * Declares an empty component that imports Firebase namespaces without using them.
 */
using UnityEngine;
using Firebase; 
using Firebase.Analytics;
using Firebase.Unity.Editor;

public class FCM_Manager : MonoBehaviour {
	


}
