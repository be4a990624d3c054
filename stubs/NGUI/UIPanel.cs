// Stand-in for NGUI's UIPanel (Tasharen NGUI 3.x): draw depth, sorting order, alpha and the clip
// region of a group of widgets; the clip offset follows a scrolled panel so the region stays put.
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    /// <summary>Called when the clip offset changes (the panel was scrolled).</summary>
    public OnClippingMoved onClipMove;

    [SerializeField] int mDepth;
    [SerializeField] int mSortingOrder;
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
    }

    /// <summary>Clip region in the panel's space: centre x, y and size z (width), w (height).</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    /// <summary>Moves the panel by a local offset while its clip region stays where it was.</summary>
    internal void MoveContent(Vector3 relative)
    {
        cachedTransform.localPosition = cachedTransform.localPosition + relative;
        clipOffset = new Vector2(mClipOffset.x - relative.x, mClipOffset.y - relative.y);
    }
}
