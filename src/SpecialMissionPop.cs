using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Daily special mission board: one mark per mission level, lit for the levels already cleared
/// (GameData.NowMissionLevel). The challenge button opens the current level's mission (popup 6).
/// StageClearCharacter raises the level after a special clear and opens this popup again, or the
/// reward popup (27) once the last level is done.
/// </summary>
public class SpecialMissionPop : BackClickPop
{
    public List<GameObject> clearmark = new List<GameObject>();

    public void Init()
    {
        for (int i = 0; i < clearmark.Count; i++)
        {
            clearmark[i].SetActive(i < GameManager.Instance.m_GameData.NowMissionLevel);
        }
    }

    public void ChallengeClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ChallengingMission;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
