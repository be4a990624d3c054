using UnityEngine;
using System;
using System.IO.IsolatedStorage;

/// <summary>
/// Story stage data
/// 스토리 스테이지의 세이브 데이타
/// 최고 점수, 별갯수
/// </summary>
[System.Serializable]
public class SSD
{
    /// <summary>
    /// 최고 점수
    /// </summary>
    public int BestScore;

    public int BestStartCnt;
    public int FailCount;

    public int TotalPlayCnt;
    public int TotalClearCnt;
    public int TotalFailCnt;

    public SSD()
    {
        Init();
    }

    /// <summary>
    /// Only score, stars and fail count are cleared. The total play, clear and fail counters keep
    /// their values.
    /// </summary>
    public void Init()
    {
        BestScore = 0;
        BestStartCnt = 0;
        FailCount = 0;

    }
    /// <summary>
    /// Unlike Init, this copies all six fields, including the totals.
    /// </summary>
    public void Copy(SSD s)
    {
        BestScore = s.BestScore;
        BestStartCnt = s.BestStartCnt;
        FailCount = s.FailCount;

        TotalPlayCnt = s.TotalPlayCnt;
        TotalClearCnt = s.TotalClearCnt;
        TotalFailCnt = s.TotalFailCnt;
    }
}
