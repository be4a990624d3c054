using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reward for clearing every special mission level: the gold and boosters of the Table/7_mission
/// rows of the cleared levels. Taking it raises the mission level once more, past the last level,
/// so the reward is not offered again until TimeManager or GameManager reset the level to 0.
/// </summary>
public class MissionRewardPop : BackClickPop
{
    public UILabel rewardgold;
    // One label per booster, in the order of the rows' item columns.
    public List<UILabel> itemcnt = new List<UILabel>();

    int m_gold;
    int[] m_items;
    // Guards against a second grant from repeated clicks; reset only by Init.
    bool isRewarded;

    public void Init()
    {
        isRewarded = false;
        m_gold = 0;
        m_items = new int[itemcnt.Count];

        for (int level = 0; level < GameManager.Instance.m_GameData.NowMissionLevel; level++)
        {
            MissionGold mission = Singleton<TableDataManager>.Instance.m_missiongold[level];

            m_gold += mission.rewardgold;
            for (int i = 0; i < m_items.Length; i++)
            {
                m_items[i] += mission.item[i];
            }
        }

        rewardgold.text = m_gold.ToString("N0");
        for (int i = 0; i < itemcnt.Count; i++)
        {
            itemcnt[i].text = m_items[i].ToString();
        }
    }

    public void RewardClick()
    {
        if (isRewarded)
            return;
        isRewarded = true;

        for (int i = 0; i < m_items.Length; i++)
        {
            GameManager.Instance.m_GameData.MyItemCnt[i] += m_items[i];
            SecurityPlayerPrefs.SetInt("MyItem" + i, GameManager.Instance.m_GameData.MyItemCnt[i]);
        }

        GameManager.Instance.m_GameData.NowMissionLevel++;
        SecurityPlayerPrefs.SetInt("nowmissionlevel", GameManager.Instance.m_GameData.NowMissionLevel);

        WorldMapUI.instance.GoldSetting(m_gold);

        GetComponent<Parent_Pop>().MoveToBottom();
    }

    public override void BackButtonClick()
    {
        RewardClick();
    }
}
