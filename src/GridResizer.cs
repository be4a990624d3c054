/*
 * Spreads the active children of a horizontal UIGrid across MaxSize.x by setting its cell width.
 * OnEnable snapshots the children and counts the active ones. Update recounts only those
 * snapshotted children and reruns OnEnable when the count changes, which also takes a fresh
 * snapshot.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
public class GridResizer : MonoBehaviour
{
    [SerializeField]
    Vector2 MaxSize;
    [SerializeField]
    Vector2 ObjectSize;
    [SerializeField]
    float Padding;

    UIGrid target;
    int activeChildCount;

    List<GameObject> Childs = new List<GameObject>();
    void OnEnable()
    {
        if (target == null)
        {
            target = GetComponent<UIGrid>();
        }

        activeChildCount = 0;
        Childs.Clear();
        for (int i = 0, size = transform.childCount; i < size; i++)
        {
            var child = transform.GetChild(i).gameObject;
            Childs.Add(child);
            if (child.activeSelf)
            {
                activeChildCount++;
            }
        }

        switch (target.arrangement)
        {
            case UIGrid.Arrangement.Horizontal:
                // Example: MaxSize.x 600, ObjectSize.x 100, Padding 10, three active: spacing =
                // (600 - (10 + 110*3)) / 3 ≈ 86.7, so the cell width is 100 + 10 + 86.7 ≈ 196.7.
                // Negative spacing is floored at 0, so a cell never shrinks below object plus
                // padding. Other arrangements only get Reposition.
                var spacing = (MaxSize.x - (Padding + (Padding + ObjectSize.x) * activeChildCount)) / activeChildCount;
                var objectWidth = ObjectSize.x + Padding + (spacing > 0 ? spacing : 0);
                target.cellWidth = objectWidth;
                break;
        }

        target.Reposition();
    }

    private void Update()
    {
        int cur = 0;
        foreach (var child in Childs)
        {
            if (child.activeSelf)
            {
                cur++;
            }
        }

        // Children added after the snapshot aren't counted here until some tracked child changes
        // state.
        if (cur != activeChildCount)
        {
            OnEnable();
        }
    }
}
