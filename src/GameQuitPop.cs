/*
 * Runs the quit-confirmation popup. Init fills its four labels from localized text and shows a
 * medium ad unless the player is ads-free. KeepPlay closes the popup and hides that ad under the
 * same condition, and the back button does the same as KeepPlay. GameQuit saves preferences before
 * asking the platform to quit.
 */
using UnityEngine;

public class GameQuitPop : BackClickPop
{
	public UILabel title;
	public UILabel info;
	public UILabel quit;
	public UILabel keepgame;

    public void Init()
	{
		title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(35);
		info.text = Singleton<TableDataManager>.Instance.GetLocalizeText(36);
		quit.text = Singleton<TableDataManager>.Instance.GetLocalizeText(37);
		keepgame.text = Singleton<TableDataManager>.Instance.GetLocalizeText(38);

		if (!GameManager.Instance.m_GameData.AdsFreeChk)
		{
			AdMob_Manager.Instance.AdMob_Medium_Show();
		}
    }

    public void GameQuit()
    {
        // Saving first keeps pending values such as gold from being lost on exit.
        SecurityPlayerPrefs.Save();

        Native_Brige.Application_Quit();
    }

    public void KeepPlay()
    {
        // Default용 팝업창 내림
        GetComponent<Parent_Pop>().MoveToBottom();

        if (!GameManager.Instance.m_GameData.AdsFreeChk)
        {
        		AdMob_Manager.Instance.AdMob_Medium_Hide();
		}
    }

	// Backbutton 오버라이딩
	public override void BackButtonClick()
    {
        KeepPlay();
    }

	public void moregameclick()
    {
        // The flag is set before MoreGameClick, so the world map knows a medium ad was involved.
        WorldMapUI.instance.isMediumAds = true;
        WorldMapUI.instance.MoreGameClick();
    }
}
