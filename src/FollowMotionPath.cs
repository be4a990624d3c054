/*
 * Moves this object along a MotionPath at a fixed world speed, advancing a normalized position v
 * each physics step and facing along the path normal, reversed when speed is negative.
 */
using UnityEngine;

public class FollowMotionPath : MonoBehaviour
{
    public MotionPath motionPath;
    public float startPosition;
    public float speed;
    public bool loop;

    private float v;
    public float frequency;
    public Transform StageItem;
    void Start()
    {
        v = startPosition;
        if (motionPath == null) { enabled = false; }
        StageSetting();
    }

    void FixedUpdate()
    {
        // Dividing by path length gives path fractions per second, e.g. speed 5 on a 50-unit path
        // adds 0.1 per second.
        v += (speed / motionPath.length) * Time.fixedDeltaTime;

        if (loop)
        {
            v = v < 0 ? 1 + v : v;
            v = v % 1;
        }
        else
        {
            if (v > 1) enabled = false;
        }

        Vector3 pos = motionPath.PointOnNormalizedPath(v);
        Vector3 forward = motionPath.NormalOnNormalizedPath(v);
		transform.position = pos;
		transform.forward = speed > 0 ? forward : -forward;                              
    }

    void StageSetting()
    {
    }
}
