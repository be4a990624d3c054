using UnityEngine;

/// <summary>
/// Pause during a match, opened by the back key, by an app resume or by the PVP pause button.
/// Resume returns to the match, restart replays the stage and exit leaves to the world map, the
/// last two as GameOverPop's replay and exit do.
/// </summary>
public class PausePop : BackClickPop
{
    public UILabel title;

    /// <summary>
    /// The title names the stage as GameOverPop's does, one-based.
    /// </summary>
    public void Init()
    {
        title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(39) + " " + (StageItemManager.Instance.nowplaystage + 1).ToString();
    }

    public void ResumeClick()
    {
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
        GetComponent<Parent_Pop>().ComeBackGame();
    }

    public void RestartClick()
    {
        MatchManager.Instance.Analytics_GameEnd(false);

        GameManager.Instance.m_replaychk = true;
        GetComponent<Parent_Pop>().ComeBackGame();
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
    }

    public void ExitClick()
    {
        MatchManager.Instance.Analytics_GameEnd(false);

        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);

        if (!GameManager.Instance.newstageclear)
        {
            GameManager.Instance.playquitchk = true;
            StageItemManager.Instance.nextplaychk = false;
        }
        else
        {
            StageItemManager.Instance.playExitchk = true;
        }

        if (Popup_Manager.INSTANCE.addisplaychk())
        {
            Popup_Manager.INSTANCE.adddisplaysetting();
        }
        GetComponent<Parent_Pop>().MoveToBottom();

        // Parent_Pop leaves only a match that has ended; a paused one is left here.
        if (GameManager.EqualCurrentGameState(GAMESTATE.ThreeMatch))
        {
            GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
        }
    }

    public override void BackButtonClick()
    {
        ResumeClick();
    }
}
