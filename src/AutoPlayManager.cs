using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks and plays the swaps of the PVP ghost (occupation mode): of the swaps MatchManager finds,
/// the one making the item first in MatchPriority, then taking the most cells from the player,
/// then bursting the most.
/// </summary>
public class AutoPlayManager : MonoBehaviour
{
    public static AutoPlayManager Instance;

    /// <summary>
    /// What a swap makes, best first (CondItem_Last: two special items or a Rainbow fired).
    /// </summary>
    public List<ItemType> MatchPriority = new List<ItemType>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public AutoMatchData GetBestMatch()
    {
        AutoMatchData best = null;
        foreach (AutoMatchData data in MatchManager.Instance.GetPossibleMatches())
        {
            int index = MatchPriority.IndexOf(data.MatchingType);
            data.Priority = index < 0 ? 0 : MatchPriority.Count - index;
            data.MissionWeight = data.BurstBoards.FindAll(board => !board.m_isEnemyJamBoard).Count;
            if (best == null || data.Priority > best.Priority
                || (data.Priority == best.Priority && (data.MissionWeight > best.MissionWeight
                || (data.MissionWeight == best.MissionWeight && data.BurstCount > best.BurstCount))))
            {
                best = data;
            }
        }
        return best;
    }

    /// <summary>
    /// Plays the best swap; onEnd runs when the board rests (at once when there is none).
    /// </summary>
    public void AutoPlay(Action onEnd)
    {
        AutoMatchData best = GetBestMatch();
        if (best == null)
        {
            onEnd();
            return;
        }
        MatchManager.Instance.AutoSwitching(best.SwapA.m_Board, best.SwapB.m_Board, onEnd);
    }
}
