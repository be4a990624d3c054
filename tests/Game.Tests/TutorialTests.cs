using Xunit;

/// <summary>J12: the in-stage tutorial page at stage 9, which uncovers the first booster slot.</summary>
public class TutorialTests : GameTest
{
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
        Assert.False(SecurityPlayerPrefs.GetBool("ItemCovers0", true));
        Assert.True(SecurityPlayerPrefs.GetBool("ItemCovers1", true));

        Run("call TutorialManager.OnClick_Next");
        Run("wait 1");
        screen = Run("screen");
        Assert.Null(StagePlayer.Label(screen, "TalkBox"));
        Run(StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true));
        Run("wait 2");
        Assert.Equal("28", StagePlayer.Label(Run("screen"), "MoveLabel"));
    }

    [Fact]
    public void BoardIgnoresSwapsWhileThePageShowsAndTheBackKeySkipsIt()
    {
        string screen = StartStage9();

        Run(StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true));
        Run("wait 2");
        Assert.Equal(StagePlayer.ReadBoard(screen), StagePlayer.ReadBoard(Run("screen")));

        Run("key Escape");
        Run("wait 1");
        screen = Run("screen");
        Assert.Null(StagePlayer.Label(screen, "TalkBox"));
        Assert.Contains("popups: none", screen);
        Assert.False(TutorialManager.Instance.isTutorial);
    }
}
