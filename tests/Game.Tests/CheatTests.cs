/*
 * Drives the cheat panel of a developer build through the test host's command runner, then checks
 * the saved prefs and what the next boot shows. BootCheatBuild has to replace Boot in any test
 * that needs the panel. OpenCheatPanel opens the popup and waits a second for it. Type writes
 * straight into a UIInput value, so SubmitCheat reads whatever string the test put there.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>J40 the cheat panel of a cheat build.</summary>
public class CheatTests : GameTest
{
    /// <summary>Starts a developer build, as the start's GAME_CHEAT setting makes it.</summary>
    static void BootCheatBuild()
    {
        // The variable stays set in this process after the call, so any later Boot in the same
        // test also runs with it.
        Environment.SetEnvironmentVariable("GAME_CHEAT", "1");
        Boot();
    }

    static void OpenCheatPanel()
    {
        Run("call WorldMapUI.clickCheatPopup");
        Run("wait 1");
    }

    /// <summary>The player types text into the named input field.</summary>
    static void Type(string input, string text)
    {
        GameObject.Find(input).GetComponent<UIInput>().value = text;
    }

    [Fact]
    public void TheCheatPanelJumpsToAStageWithClearedStagesGoldAndATimeScale()
    {
        // Stage 2 and 500 gold are the saved values that the second test expects an unreadable
        // submit to leave alone.
        SaveReturningPlayer(2, 500);
        BootCheatBuild();
        Assert.NotNull(GameObject.Find("cheatButton"));
        OpenCheatPanel();
        Assert.Contains("popups: 48 CheatStage", Run("screen"));

        // Typing stage 5 makes CurrentStage read 4 and gives stage 4's record a best score of 9999
        // and a BestStartCnt of 3, as asserted below. Gold is set to 100000 whatever was saved
        // before.
        Type("StageInput", "5");
        Type("TiemScaleInput", "2");
        Run("call CheatStage.SubmitCheat");
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal(4, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.Equal(100000, SecurityPlayerPrefs.GetInt("MyGold", -1));

        // Quitting and booting again proves the cheat results were saved and not just held in
        // memory; the map label shows the gold with a thousands separator.
        Run("quit");
        Boot();
        Assert.Contains("MyGold_Stage: 100,000", Run("screen"));
        SSD fourth = GameManager.Instance.m_GameData.SSD_GetData(4);
        Assert.Equal(9999, fourth.BestScore);
        Assert.Equal(3, fourth.BestStartCnt);
        Assert.Equal(4, StageItemManager.Instance.TotalnowStage);
    }

    [Fact]
    public void OnlyACheatBuildShowsTheCheatButtonAndUnreadableInputsChangeNothing()
    {
        SaveReturningPlayer(2, 500);
        Boot();
        Assert.Null(GameObject.Find("cheatButton"));
        Run("quit");

        BootCheatBuild();
        OpenCheatPanel();
        // Neither text is a number, so the submit must leave the time scale at 1 and the saved
        // stage and gold as they were.
        Type("StageInput", "five");
        Type("TiemScaleInput", "fast");
        Run("call CheatStage.SubmitCheat");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void AfterAResetTheNextLaunchIsAFirstLaunchIntoStageOne()
    {
        SaveReturningPlayer(12, 500, 20);
        BootCheatBuild();
        OpenCheatPanel();
        // The reset wipes the progress saved at stage 12 with 500 gold and 20 stars. The next boot
        // then behaves as a first launch: stage 1 opens directly, gold is 0 and stage 12's best
        // score is 0.
        Run("call CheatStage.OnClickReSet");
        Run("call CheatStage.OnClickClose");
        Run("quit");

        string screen = Boot();
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Contains("StageLabel: Stage 1", screen);
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(0, GameManager.Instance.m_GameData.SSD_GetData(12).BestScore);
    }
}
