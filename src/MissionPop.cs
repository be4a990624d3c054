using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The special mission of the current level: Table/7_mission row GameData.NowMissionLevel with the
/// gold and boosters it adds to the final reward. Start plays the next stage as a special mission
/// (GameManager.m_specialmissionstart).
/// </summary>
public class MissionPop : BackClickPop
{
    public UILabel rewardgold;
    // One label per booster, in the order of the row's item columns.
    public List<UILabel> itemcnt = new List<UILabel>();

    public void Init()
    {
        MissionGold mission = Singleton<TableDataManager>.Instance.m_missiongold[GameManager.Instance.m_GameData.NowMissionLevel];

        rewardgold.text = mission.rewardgold.ToString("N0");
        for (int i = 0; i < itemcnt.Count; i++)
        {
            itemcnt[i].text = mission.item[i].ToString();
        }
    }

    /// <summary>
    /// Every open popup is closed before the stage starts.
    /// </summary>
    public void StartClick()
    {
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1f);

        Popup_Manager.INSTANCE.Init();

        GameManager.Instance.m_specialmissionstart = true;
        StageItemManager.Instance.NextStagePlay();
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
