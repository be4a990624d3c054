using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The goals and the moves of the stage in play: the stage's missionInfo counted down as their
/// items burst (Red..Orange count the bursts of that colour), and limit_Move spent one per swap.
/// </summary>
public class MissionManager : MonoBehaviour
{
    public enum MoveAddType
    {
        None,
    }

    /// <summary>
    /// Moves given back by a continue, by continueType (the goal count left when the moves ran
    /// out, 6 meaning 6 or more): the further from the goal, the more moves.
    /// </summary>
    static readonly int[] ContinueBonusMove = { 5, 5, 5, 7, 7, 10, 10 };

    static MissionManager instance;

    /// <summary>
    /// The manager in the scene, or a new one on its own object when the scene has none.
    /// </summary>
    public static MissionManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MissionManager)) as MissionManager;
                if (instance == null)
                {
                    instance = new GameObject(typeof(MissionManager).Name).AddComponent<MissionManager>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// The stage's goals with the count still to collect.
    /// </summary>
    public List<MissionInfo> m_ListMission = new List<MissionInfo>();
    public int m_MoveCnt;
    public int m_ContinueCnt;

    public void Init(Stage csd)
    {
        m_ListMission.Clear();
        if (csd.missionInfo != null)
        {
            foreach (MissionInfo info in csd.missionInfo)
            {
                m_ListMission.Add(new MissionInfo { kind = info.kind, count = info.count });
            }
        }
        m_MoveCnt = csd.limit_Move;
        m_ContinueCnt = 0;
    }

    public bool isMissionClear
    {
        get { return m_ListMission.Count > 0 && RemainCount == 0; }
    }

    /// <summary>
    /// The items still to collect over all goals.
    /// </summary>
    public int RemainCount
    {
        get
        {
            int count = 0;
            foreach (MissionInfo info in m_ListMission)
            {
                count += Mathf.Max(info.count, 0);
            }
            return count;
        }
    }

    /// <summary>
    /// Counts a burst item toward the colour goal of its colour.
    /// </summary>
    public void ItemBurst(Item item)
    {
        for (int i = 0; i < m_ListMission.Count; i++)
        {
            MissionInfo info = m_ListMission[i];
            if (info.count > 0 && info.kind <= MissionKind.Orange && (ColorType)((int)info.kind + 1) == item.m_Color)
            {
                info.count--;
                if (UI_ThreeMatch.Instance != null)
                {
                    UI_ThreeMatch.Instance.GoalUpdate(i, info.count);
                }
            }
        }
    }

    public void UseMove()
    {
        m_MoveCnt--;
        MoveUpdate();
    }

    public void MoveAddCnt(MoveAddType type, int count)
    {
        m_MoveCnt += count;
        MoveUpdate();
    }

    /// <summary>
    /// Gives the moves of a continue and plays on from the failed state.
    /// </summary>
    public void ContinueBonus(int continueType)
    {
        m_ContinueCnt++;
        MoveAddCnt(MoveAddType.None, ContinueBonusMove[Mathf.Clamp(continueType, 0, ContinueBonusMove.Length - 1)]);
        if (MatchManager.Instance.m_MatchState == MatchState.GameFail)
        {
            MatchManager.Instance.SetMatchState(MatchState.Playing);
        }
    }

    /// <summary>
    /// PVP occupation: the cells covered by the opponent's jam (isOpponent) or by the player's.
    /// </summary>
    public int CheckJamBoard(bool isOpponent)
    {
        int count = 0;
        foreach (Board board in MatchManager.Instance.m_ListBoard)
        {
            if (isOpponent ? board.m_isEnemyJamBoard : board.m_IsJamBoard)
            {
                count++;
            }
        }
        return count;
    }

    void MoveUpdate()
    {
        if (UI_ThreeMatch.Instance != null)
        {
            UI_ThreeMatch.Instance.MoveUpdate(m_MoveCnt);
        }
    }
}
