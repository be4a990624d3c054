// Stand-in for NGUI's UIGrid (Tasharen NGUI 3.x): places its active children in rows of fixed-size
// cells, once after it starts and whenever it is enabled again.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    void Start()
    {
        Reposition();
        enabled = false;
    }

    void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>The active children in transform order.</summary>
    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index < list.Count ? list[index] : null;
    }

    /// <summary>Horizontal: fills a row left to right (maxPerLine cells, 0 = no limit) and then the
    /// next row below.</summary>
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int column = maxPerLine > 0 ? i % maxPerLine : i;
            int row = maxPerLine > 0 ? i / maxPerLine : 0;
            Vector3 position = list[i].localPosition;
            list[i].localPosition = new Vector3(cellWidth * column, -cellHeight * row, position.z);
        }
    }
}
