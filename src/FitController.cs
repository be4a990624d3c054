/*
 * At startup, picks how the NGUI UIRoot scales. It fits width by default and switches to fit
 * height only when the screen's width/height ratio exactly equals one of the x/y ratios in
 * m_ListPPI_Ratio.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class FitController : MonoBehaviour
{
    public List<Vector2> m_ListPPI_Ratio;
    UIRoot uiroot;
    private void Awake()
    {
        uiroot = transform.GetComponent<UIRoot>();
        uiroot.fitWidth = true;
        uiroot.fitHeight = false;

        float targetRatio = (float)Screen.width / Screen.height;
        float refRatio = 0;
        for (int i = 0; i < m_ListPPI_Ratio.Count; i++)
        {
            refRatio = m_ListPPI_Ratio[i].x / m_ListPPI_Ratio[i].y;
            // Exact float compare: 1920x1080 matches an entry (16, 9) because both divisions round
            // to the same float, but any near ratio falls back to fitting width.
            if (targetRatio == refRatio)
            {
                uiroot.fitWidth = false;
                uiroot.fitHeight = true;
                break;
            }
        }
    }
}
