// Stand-in for NGUI's SpringPanel (Tasharen NGUI 3.x): while enabled, springs its panel's content
// towards the target local position over the engine loop's time and disables itself on arrival.
using System;
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        Vector3 before = transform.localPosition;
        // Covers 1 - e^(-strength * dt) of the remaining way each frame.
        float step = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, target, step);
        if ((after - target).magnitude < 0.1f)
        {
            after = target;
            enabled = false;
        }

        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.MoveContent(after - before);
        else transform.localPosition = after;
    }
}
