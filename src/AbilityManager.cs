using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blasts aimed at a cell from outside a match: the PVP fever bomb and the three boosters
/// (Hammer: the cell, Bomb: the square around it, Lightning: every item of its colour).
/// </summary>
public class AbilityManager : MonoBehaviour
{
    static AbilityManager instance;

    /// <summary>
    /// The manager in the scene, or a new one on its own object when the scene has none.
    /// </summary>
    public static AbilityManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(AbilityManager)) as AbilityManager;
                if (instance == null)
                {
                    instance = new GameObject(typeof(AbilityManager).Name).AddComponent<AbilityManager>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Bursts the cells within range of target (range 1: 3×3), item (target's) included, then the
    /// board refills; onEnd runs when it rests.
    /// </summary>
    public void Ability_Bomb(Board target, Item item, int range, Action onEnd)
    {
        List<Board> area = new List<Board>();
        foreach (Board board in MatchManager.Instance.m_ListBoard)
        {
            if (Mathf.Abs(board.X - target.X) <= range && Mathf.Abs(board.Y - target.Y) <= range)
            {
                area.Add(board);
            }
        }
        MatchManager.Instance.BurstBoards(area, onEnd);
    }

    public void Ability_Hammer(Board target, Action onEnd)
    {
        MatchManager.Instance.BurstBoards(new List<Board> { target }, onEnd);
    }

    public void Ability_Lightning(Board target, Item item, Action onEnd)
    {
        List<Board> area = new List<Board> { target };
        foreach (Board board in MatchManager.Instance.m_ListBoard)
        {
            if (board.m_Item != null && board.m_Item.m_Color == item.m_Color)
            {
                area.Add(board);
            }
        }
        MatchManager.Instance.BurstBoards(area, onEnd);
    }
}
