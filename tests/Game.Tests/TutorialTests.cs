/*
 * Drives the game through GameTest's text commands and StagePlayer's parsing of screen dumps.
 * TutorialTests starts stage 9 and checks the tutorial page, the booster cover flags, and that
 * swaps are ignored until the page is closed. ResultTutorialTests clears a stage and steps through
 * CustomTutorial pages, checking labels, screen state and saved prefs.
 */
using Xunit;

/// <summary>J12: the in-stage tutorial page at stage 9, which uncovers the first booster slot.</summary>
public class TutorialTests : GameTest
{
    /// <summary>
    /// Saves progress through stage 8, taps stage 9 on the booted map and waits so the tutorial
    /// page is up in the returned dump.
    /// </summary>
    static string StartStage9()
    {
        SaveReturningPlayer(8);
        Run(StagePlayer.TapStage(Boot(), 9));
        Run("wait 3");
        return Run("screen");
    }

    [Fact]
    public void Stage9ShowsItsPageAndUncoversTheFirstBoosterSlot()
    {
        string screen = StartStage9();

        Assert.Equal("Stuck? Use a booster.", StagePlayer.Label(screen, "TalkBox"));
        Assert.Equal("Start", StagePlayer.Label(screen, "Btn_Next"));
        // Both reads default to true, so the first check passes only if ItemCovers0 was saved as
        // false.
        Assert.False(SecurityPlayerPrefs.GetBool("ItemCovers0", true));
        Assert.True(SecurityPlayerPrefs.GetBool("ItemCovers1", true));

        Run("call TutorialManager.OnClick_Next");
        Run("wait 1");
        screen = Run("screen");
        Assert.Null(StagePlayer.Label(screen, "TalkBox"));
        Run(StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true));
        Run("wait 2");
        // The move label changes after the swap, showing the board accepts input once the page is
        // gone.
        Assert.Equal("28", StagePlayer.Label(Run("screen"), "MoveLabel"));
    }

    [Fact]
    public void BoardIgnoresSwapsWhileThePageShowsAndTheBackKeySkipsIt()
    {
        string screen = StartStage9();

        Run(StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true));
        Run("wait 2");
        // The board before and after the swap must match while the page shows.
        Assert.Equal(StagePlayer.ReadBoard(screen), StagePlayer.ReadBoard(Run("screen")));

        // Escape must close the page, leave no popup open and clear isTutorial.
        Run("key Escape");
        Run("wait 1");
        screen = Run("screen");
        Assert.Null(StagePlayer.Label(screen, "TalkBox"));
        Assert.Contains("popups: none", screen);
        Assert.False(TutorialManager.Instance.isTutorial);
    }
}

/// <summary>J12: the result screen's tutorials (CustomTutorial): PVP once its mode opens, and a new character.</summary>
public class ResultTutorialTests : GameTest
{
    static string ClearStage(int cleared, int stage, bool pvpTutorialDone = false)
    {
        SaveReturningPlayer(cleared);
        // The PVP tutorial flag is saved before Boot, so the booted game reads the value this test
        // chose.
        SecurityPlayerPrefs.SetBool("isPVPTutorialCompleted", pvpTutorialDone);
        UnityEngine.PlayerPrefs.Save();
        string map = Boot();
        // From stage 25 the map opens with the rate and notice popups.
        if (map.Contains("8 Rate"))
        {
            Run("call NoticePop.OkClick");
            Run("call Rate.ExitClick");
            Run("wait 1");
        }
        Run(StagePlayer.TapStage(map, stage));
        Run("wait 2");
        Run("call UI_ADPresent.OnClickSkip");
        Run("wait 1");
        StagePlayer.ClearStage("RP");
        return Run("screen");
    }

    /// <summary>
    /// Advances one CustomTutorial page and returns the screen once it has settled.
    /// </summary>
    static string Next()
    {
        Run("call CustomTutorial.OnClickNext");
        Run("wait 2");
        return Run("screen");
    }

    [Fact]
    public void PvpTutorialLeadsToThePvpModeOfTheMapAndIsSavedAsDone()
    {
        string screen = ClearStage(20, 20);
        Assert.Equal("PVP is open! Let's go back to the map.", StagePlayer.Label(screen, "TargetText"));

        Assert.Contains("state: WorldMap", Next());
        Assert.Equal("Tap here to switch to PVP mode.", StagePlayer.Label(Run("screen"), "TargetText"));
        Next();
        // The third Next ends the tutorial and leaves the map in PVP mode with no stage-mode
        // elements.
        screen = Next();
        Assert.Null(StagePlayer.Label(screen, "TargetText"));
        Assert.Contains("PVPMode/MyGold_PVP", screen);
        Assert.DoesNotContain("StageMode/", screen);
        Assert.True(SecurityPlayerPrefs.GetBool("isPVPTutorialCompleted", false));
    }

    [Fact]
    public void CharacterTutorialOpensTheCharacterScreenWithTheNewCharacter()
    {
        // The PVP tutorial is marked done, so clearing stage 30 shows only the character tutorial.
        string screen = ClearStage(29, 30, true);
        Assert.Equal("You got a new character! Let's go back to the map.", StagePlayer.Label(screen, "TargetText"));

        Next();
        Assert.Contains("popups: 43 UI_Character", Next());
        screen = Next();
        Assert.Null(StagePlayer.Label(screen, "TargetText"));
        Assert.Contains("selectedCharacterScript/CharacterName: Sapphire", screen);
        // Index 1 must be saved as the equipped character.
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0));
    }
}
