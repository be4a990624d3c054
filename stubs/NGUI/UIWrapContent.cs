// Stand-in for NGUI's UIWrapContent (Tasharen NGUI 3.x): lines its children up one item apart along the
// parent scroll view's axis and, as the content scrolls, moves a child that left the clip region to
// the other end, telling onInitializeItem which real item it now shows.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public bool cullContent = true;
    /// <summary>Range of real indices the children may show; equal values mean no limit.</summary>
    public int minIndex = 0;
    public int maxIndex = 0;

    public OnInitializeItem onInitializeItem;

    UIPanel mPanel;
    UIScrollView mScroll;
    bool mHorizontal;
    bool mFirstTime;
    List<Transform> mChildren = new List<Transform>();

    void Start()
    {
        SortBasedOnScrollMovement();
        mFirstTime = true;
        WrapContent();
        mFirstTime = false;
        if (mScroll != null) mPanel.onClipMove += OnMove;
    }

    void OnMove(UIPanel panel)
    {
        WrapContent();
    }

    /// <summary>Finds the panel and scroll view above; false when there is none to wrap in.</summary>
    bool CacheScrollView()
    {
        mPanel = null;
        for (Transform t = transform; t != null && mPanel == null; t = t.parent)
            mPanel = t.GetComponent<UIPanel>();
        mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
        if (mScroll == null) return false;
        mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
        return true;
    }

    /// <summary>Takes the children in their order along the scroll axis (left to right, or top to
    /// bottom) and places them one item apart from the origin.</summary>
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;

        mChildren.Clear();
        for (int i = 0; i < transform.childCount; i++)
            mChildren.Add(transform.GetChild(i));

        if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));

        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            Vector3 position = t.localPosition;
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, position.z) : new Vector3(0f, -i * itemSize, position.z);
            UpdateItem(t, i);
        }
    }

    /// <summary>Moves each child that is more than half the children's span away from the clip
    /// region's centre to the other end (within minIndex..maxIndex) and re-initialises it; with
    /// cullContent only the children near the clip region stay active.</summary>
    public void WrapContent()
    {
        if (!CacheScrollView()) return;

        mChildren.RemoveAll(t => t == null);
        float extents = itemSize * mChildren.Count * 0.5f;

        Vector4 region = mPanel.baseClipRegion;
        Vector2 offset = mPanel.clipOffset;
        float cx = region.x + offset.x;
        float cy = region.y + offset.y;
        Transform panelTransform = mPanel.cachedTransform;
        Vector3 min = transform.InverseTransformPoint(panelTransform.TransformPoint(new Vector3(cx - region.z * 0.5f, cy - region.w * 0.5f, 0f)));
        Vector3 max = transform.InverseTransformPoint(panelTransform.TransformPoint(new Vector3(cx + region.z * 0.5f, cy + region.w * 0.5f, 0f)));
        Vector3 center = (min + max) * 0.5f;

        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            Vector3 position = t.localPosition;
            float along = mHorizontal ? position.x : position.y;
            float distance = along - (mHorizontal ? center.x : center.y);
            float moved = along;
            if (distance < -extents) moved = along + extents * 2f;
            else if (distance > extents) moved = along - extents * 2f;

            if (moved != along)
            {
                int realIndex = Mathf.RoundToInt(moved / itemSize);
                if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
                {
                    if (mHorizontal) position.x = moved;
                    else position.y = moved;
                    t.localPosition = position;
                    along = moved;
                    UpdateItem(t, i);
                }
            }
            else if (mFirstTime)
            {
                UpdateItem(t, i);
            }

            if (cullContent)
            {
                float low = (mHorizontal ? min.x : min.y) - itemSize;
                float high = (mHorizontal ? max.x : max.y) + itemSize;
                bool visible = along > low && along < high;
                if (t.gameObject.activeSelf != visible) t.gameObject.SetActive(visible);
            }
        }
    }

    void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null) return;
        int realIndex = Mathf.RoundToInt((mHorizontal ? item.localPosition.x : item.localPosition.y) / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}
