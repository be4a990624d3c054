using System.Collections;
using UnityEngine;

/// <summary>
/// One panel layer of a board cell, made from the stage's PanelData (Default_Full, Default_Empty,
/// ...) or by PVP occupation (Jam for the player's cells, EnemyJam for the opponent's).
/// </summary>
public class Panel : MonoBehaviour
{
    public Board m_Board;
    public PanelType m_PanelType;
    public int m_Defence;

    public void Init(Board board, PanelType type, int defence)
    {
        m_Board = board;
        m_PanelType = type;
        m_Defence = defence;
        gameObject.name = "Panel_" + type;
    }

    /// <summary>
    /// Pops the panel (scale 1.2 for 0.1 s) after delay, to point out a newly taken cell.
    /// </summary>
    public void Point(float delay)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(Co_Point(delay));
        }
    }

    IEnumerator Co_Point(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localScale = Vector3.one * 1.2f;
        yield return new WaitForSeconds(0.1f);
        transform.localScale = Vector3.one;
    }
}
