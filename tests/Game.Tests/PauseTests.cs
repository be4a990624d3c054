/*
 * Tests pause during a match with MatchPlayTest's helpers: the back key, the app leaving and
 * coming back, a double back press, a resume after a loss, and leaving from the pause popup. Each
 * test starts stage 3 at the frontier, or fails stage 19, then sends key or pause and resume
 * commands.
 */
using UnityEngine;
using Xunit;

/// <summary>J11 pause, resume, the back key and the app coming back mid-match.</summary>
public class PauseTests : MatchPlayTest
{
    [Fact]
    public void BackKeyMidMatchPausesAndBackAgainPlaysOn()
    {
        StartFrontierStage(3);

        Run("key Escape");
        Run("wait 1");
        Assert.Contains("popups: 17 PausePop", Run("screen"));

        Run("key Escape");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        // Play goes on after the pause closes: spending one move leaves 23 on the moves label.
        Assert.Equal("23", Label(SpendMoves(1, "BP"), Moves));
    }

    [Fact]
    public void TheAppComingBackMidMatchPausesIt()
    {
        StartFrontierStage(3);

        Run("pause");
        Run("resume");
        Run("wait 1");
        Assert.Contains("popups: 17 PausePop", Run("screen"));
        Assert.True(GameManager.Instance.OnResumechk);
    }

    [Fact]
    public void ABackPressWhileThePauseOpensIsIgnored()
    {
        StartFrontierStage(3);

        Run("key Escape");
        // The second press comes 0.05 seconds after the first, while the pause popup is still
        // opening, and must not close it.
        Run("wait 0.05");
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("popups: 17 PausePop", Run("screen"));
    }

    [Fact]
    public void TheAppComingBackAfterTheMovesRanOutDoesNotPause()
    {
        Assert.Contains("popups: 4 GameOverPop", FailFrontierStage(19, 0, "PR"));

        Run("pause");
        Run("resume");
        Run("wait 1");
        // The newline after the name, checked once carriage returns are removed, makes GameOverPop
        // the only popup listed.
        Assert.Contains("popups: 4 GameOverPop\n", Run("screen").Replace("\r", ""));
        // OnResumechk stays false here, while a mid-match resume sets it to true.
        Assert.False(GameManager.Instance.OnResumechk);
    }

    [Fact]
    public void ExitFromThePauseLeavesTheStageForTheMap()
    {
        StartFrontierStage(3);
        Run("key Escape");
        Run("wait 1");

        Run("call PausePop.ExitClick");
        Run("wait 2");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
        // Leaving from the pause keeps the saved stage at 3.
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
    }
}
