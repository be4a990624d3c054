using UnityEngine;

/// <summary>
/// Share offer opened from the world map's share icon. The share goes through Facebook; its
/// callback (FaceBook_Manager.ShareCallback) grants the gold when the share succeeds.
/// </summary>
public class SharePop : BackClickPop
{
    public void Init()
    {
        GoogleAnalytics_Manager.Instance.LogEvent_Share("Shown", 1);
    }

    /// <summary>
    /// The offer is used up once the share is started; the icon stays hidden from then on, as
    /// UI_WorldMap.StartUI hides it for sharechk.
    /// </summary>
    public void ShareClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GoogleAnalytics_Manager.Instance.LogEvent_Share("Clicked", 1);

        FaceBook_Manager.Instance.ShareLink();

        GameManager.Instance.m_GameData.sharechk = true;
        SecurityPlayerPrefs.SetBool("sharechk", true);
        WorldMapUI.instance.Share_icon.gameObject.SetActive(false);

        GetComponent<Parent_Pop>().MoveToBottom();
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
