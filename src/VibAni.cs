/*
 * Its Start and Update are empty, so attaching it changes nothing.
 */
using UnityEngine;

public class VibAni : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
