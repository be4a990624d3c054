/*
 * Holds one stage's display state and batches change notifications. Every setter stores its value
 * and ORs a ChangeFlag bit into UpdateState. InvokeEvent later sends the accumulated mask to
 * OnDataUpdate subscribers in one call and then clears it, so callers set the fields they need and
 * invoke once. isQuietly is passed through so listeners can skip animations. If nobody is
 * subscribed, the mask is kept and the next successful InvokeEvent reports those changes as well.
 */
using System;

public class ScrollStageItemData
{
    /// <summary>
    /// Each member is a separate bit, so several changes fit in one mask; setting StageIndex and
    /// ClearState gives 1 | 32 = 33.
    /// </summary>
    [Flags]
    public enum ChangeFlag
    {
        None = 0,
        StageIndex = 1 << 0,
        NeedStar = 1 << 1,
        AcquiredStarChanged = 1 << 2,
        RewardGold = 1 << 3,
        stagePart = 1 << 4,
        ClearState = 1 << 5,
        MissionTypeSpriteName = 1 << 6,
        NowStar= 1 << 7,
        HasGoldBox = 1 << 8,
    }

    public enum StageClearState
    {
        Inaccessible,
        Playable,
        Completed
    }

    public event Action<ChangeFlag, bool> OnDataUpdate;
    /// <summary>
    /// Bits changed since the last InvokeEvent or InitEvent.
    /// </summary>
    private ChangeFlag UpdateState;

    private int m_StageIndex;
    public int StageIndex
    {
        get
        {
            return m_StageIndex;
        }
        set
        {
            m_StageIndex = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.StageIndex);
        }
    }

    private int m_NeedStar;
    public int NeedStar
    {
        get
        {
            return m_NeedStar;
        }
        set
        {
            m_NeedStar = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.NeedStar);
        }
    }

    private int m_AcquiredStar;
    public int AcquiredStar
    {
        get
        {
            return m_AcquiredStar;
        }
        set
        {
            // Unlike the other setters, writing the same star count again does not raise its flag.
            if (m_AcquiredStar == value)
                return;

            m_AcquiredStar = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.AcquiredStarChanged);

        }
    }
    private int m_RewardGold;
    public int RewardGold
    {
        get
        {
            return m_RewardGold;
        }
        set
        {
            m_RewardGold = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.RewardGold);
        }
    }

    private int m_StagePart;
    public int stagePart
    {
        get
        {
            return m_StagePart;
        }
        set
        {
            m_StagePart = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.stagePart);
        }
    }

    private StageClearState m_ClearState;
    public StageClearState ClearState
    {
        get
        {
            return m_ClearState;
        }
        set
        {
            m_ClearState = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.ClearState);
        }
    }

    private string m_MissionTypeSpriteName;
    public string MissionTypeSpriteName
    {
        get
        {
            return m_MissionTypeSpriteName;
        }
        set
        {
            m_MissionTypeSpriteName = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.MissionTypeSpriteName);
        }
    }
    private int m_NowStar;
    public int NowStar
    {
        get
        {
            return m_NowStar;
        }
        set
        {
            m_NowStar = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.NowStar);
        }
    }

    private bool m_HasGoldBox;
    public bool HasGoldBox
    {
        get
        {
            return m_HasGoldBox;
        }
        set
        {
            m_HasGoldBox = value;
            EnumFlagsHelper.Set(ref UpdateState, ChangeFlag.HasGoldBox);
        }
    }

    /// <summary>
    /// Discards pending changes without notifying anyone.
    /// </summary>
    public void InitEvent()
    {
        UpdateState = ChangeFlag.None;
    }

    /// <summary>
    /// Returns false when nobody listens, leaving the pending flags in place.
    /// </summary>
    public bool InvokeEvent(bool isQuietly = false)
    {
        if (OnDataUpdate != null)
        {
            OnDataUpdate(UpdateState, isQuietly);
            InitEvent();

            return true;
        }

        return false;
    }
}
