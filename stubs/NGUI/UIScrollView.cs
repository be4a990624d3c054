// Stand-in for NGUI's UIScrollView (Tasharen NGUI 3.x): scrolls its panel's content when dragged and
// lets it glide on with decaying momentum, plus the project's own additions to its NGUI copy
// (onCustomMomentumMove, MoveCustom).
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;

    public OnDragNotification onStoppedMoving;

    /// <summary>Called each frame the content glides on after a drag, with the momentum left
    /// (world units per frame).</summary>
    public Action<float> onCustomMomentumMove;

    Vector3 mStartPosition;
    Vector3 mMomentum;
    bool mPressed;
    bool mMoving;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Awake()
    {
        mStartPosition = transform.localPosition;
    }

    /// <summary>Moves the content by a local offset, the clip region staying in place.</summary>
    public void MoveRelative(Vector3 relative)
    {
        UIPanel p = panel;
        if (p != null) p.MoveContent(relative);
        else transform.localPosition = transform.localPosition + relative;
    }

    /// <summary>Moves the content so that the panel sits at the given local position.</summary>
    public void MoveCustom(Vector3 position)
    {
        mMomentum = Vector3.zero;
        MoveRelative(position - transform.localPosition);
    }

    /// <summary>Returns the content to where it was when the scroll view woke, stopping any glide.</summary>
    public void ResetPosition()
    {
        mMomentum = Vector3.zero;
        MoveRelative(mStartPosition - transform.localPosition);
    }

    void OnPress(bool pressed)
    {
        mPressed = pressed;
        if (!pressed) return;
        mMomentum = Vector3.zero;
        SpringPanel spring = GetComponent<SpringPanel>();
        if (spring != null) spring.enabled = false;
    }

    /// <summary>A drag moves the content along its movement axis; the momentum it builds is kept in
    /// world units.</summary>
    void OnDrag(Vector2 delta)
    {
        Vector3 offset = new Vector3(
            movement == Movement.Vertical ? 0f : delta.x,
            movement == Movement.Horizontal ? 0f : delta.y,
            0f);
        MoveRelative(offset);
        Vector3 world = transform.TransformPoint(offset) - transform.TransformPoint(Vector3.zero);
        mMomentum = Vector3.Lerp(mMomentum, mMomentum + world * 0.35f, 0.67f);
        mMoving = true;
    }

    void LateUpdate()
    {
        if (mPressed || !mMoving) return;

        if (mMomentum.magnitude > 0.0001f)
        {
            // The momentum decays at a rate of 9 per second; the content moves on by six times the
            // momentum it loses.
            float keep = (float)Math.Exp(-9.0 * Time.deltaTime);
            Vector3 world = mMomentum * ((1f - keep) * 6f);
            MoveRelative(transform.InverseTransformPoint(world) - transform.InverseTransformPoint(Vector3.zero));
            mMomentum = mMomentum * keep;
            if (onCustomMomentumMove != null) onCustomMomentumMove(mMomentum.magnitude);
            return;
        }

        mMomentum = Vector3.zero;
        mMoving = false;
        if (onStoppedMoving != null) onStoppedMoving();
    }
}
