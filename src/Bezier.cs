using UnityEngine;

public static class Bezier
{
    /// <summary>
    /// Point at t (0..1) of the quadratic Bezier curve from start to end pulled towards control.
    /// </summary>
    public static Vector3 Bezier2(Vector3 start, Vector3 control, Vector3 end, float t)
    {
        float u = 1 - t;
        return start * (u * u) + control * (2 * u * t) + end * (t * t);
    }
}
