/*
 * Spins this transform about Axis by Speed degrees per second, each frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    public Vector3 Axis = Vector3.forward;

    public float Speed = 1;

    void Update ()
    {
        transform.Rotate(Axis.normalized * Time.deltaTime * Speed);
	}
}
