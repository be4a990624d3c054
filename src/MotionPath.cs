using UnityEngine;

/// <summary>
/// A path of straight segments through controlPoints (local to this object), walked by a
/// normalized position: 0 is the first point, 1 the last, 0.5 half the length along.
/// </summary>
public class MotionPath : MonoBehaviour
{
    public Vector3[] controlPoints;

    /// <summary>
    /// Length of the path in world units.
    /// </summary>
    public float length
    {
        get
        {
            float total = 0;
            for (int i = 0; i < controlPoints.Length - 1; i++)
            {
                total += (WorldPoint(i + 1) - WorldPoint(i)).magnitude;
            }
            return total;
        }
    }

    public Vector3 PointOnNormalizedPath(float t)
    {
        int segment;
        float fraction;
        Locate(t, out segment, out fraction);
        return Vector3.Lerp(WorldPoint(segment), WorldPoint(segment + 1), fraction);
    }

    /// <summary>
    /// Direction of travel at t, of unit length.
    /// </summary>
    public Vector3 NormalOnNormalizedPath(float t)
    {
        int segment;
        float fraction;
        Locate(t, out segment, out fraction);
        return (WorldPoint(segment + 1) - WorldPoint(segment)).normalized;
    }

    /// <summary>
    /// Finds the segment holding t and how far along it t lies (0..1).
    /// </summary>
    void Locate(float t, out int segment, out float fraction)
    {
        float distance = Mathf.Clamp(t, 0, 1) * length;
        float segmentLength = 0;

        for (segment = 0; segment < controlPoints.Length - 1; segment++)
        {
            segmentLength = (WorldPoint(segment + 1) - WorldPoint(segment)).magnitude;
            if (distance <= segmentLength || segment == controlPoints.Length - 2)
            {
                break;
            }
            distance -= segmentLength;
        }

        fraction = segmentLength > 0 ? Mathf.Clamp(distance / segmentLength, 0, 1) : 0;
    }

    Vector3 WorldPoint(int index)
    {
        return transform.TransformPoint(controlPoints[index]);
    }
}
