/*
 * Plain data holders with no behaviour beyond logging. BoardWeightData carries a board's mission
 * weight and burst count, the same two values for its surroundings, a priority and a full flag.
 * AutoMatchData describes one candidate swap of two items, with its matching type, scores, a
 * combination type and a list of boards.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardWeightData
{
    public int MissionWeight;
    public int BurstCount;
    public int AroundMissionWeight;
    public int AroundBurstCount;
    public bool isJellyMonfull;
    public int Priority;

    public BoardWeightData(int missionWeight, int burstCount, int aroundMissionWeight, int aroundBurstCount, int priority, bool full)
    {
        MissionWeight = missionWeight;
        BurstCount = burstCount;
        AroundMissionWeight = aroundMissionWeight;
        AroundBurstCount = aroundBurstCount;
        Priority = priority;
        isJellyMonfull = full;
    }
}

public class AutoMatchData
{
    public Item SwapA;
    public Item SwapB;
    public ItemType MatchingType = ItemType.Bomb;
    public int MissionWeight;
    public int BurstCount;
    public int Priority;
    public bool NextCombin;
    public CombinType CombinType = CombinType.None;
    public List<Board> BurstBoards = new List<Board>();

    public AutoMatchData()
    {
    }

    /// <summary>
    /// Leaves MatchingType at Bomb, CombinType at None and every score at zero.
    /// </summary>
    public AutoMatchData(Item swapA, Item swapB)
    {
        SwapA = swapA;
        SwapB = swapB;
    }

    public AutoMatchData(Item swapA, Item swapB, ItemType matchingType, int missionWeight, int burstCount, int priority)
    {
        SwapA = swapA;
        SwapB = swapB;
        MatchingType = matchingType;
        MissionWeight = missionWeight;
        BurstCount = burstCount;
        Priority = priority;
    }

    /// <summary>
    /// Dereferences both swap items and their m_Board, so calling it before SwapA and SwapB are set
    /// throws.
    /// </summary>
    public void PrintLog()
    { 
        Debug.Log(string.Format( "SwapA : {0} ( {1}:{2} ) / SwapB : {3} ( {4}:{5} ) _ MatchingType : {6} _ MissionWeight : {7} _ BurstCount : {8} _ Priority : {9} _ NextCombin : {10}",
            SwapA, SwapA.m_Board.X, SwapA.m_Board.Y,
            SwapB, SwapB.m_Board.X, SwapB.m_Board.Y,
            MatchingType, MissionWeight, BurstCount, Priority, NextCombin));
    }
}
