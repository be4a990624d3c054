using UnityEngine;
using Xunit;

/// <summary>J13 the floating reward box, J14 the "AD present" box at the start of a stage.</summary>
public class InMatchRewardTests : MatchPlayTest
{
    /// <summary>The special items on the board (the player sees them; screen prints colours only).</summary>
    static int SpecialItems()
    {
        return MatchManager.Instance.m_ListBoard.FindAll(board => board.m_Item != null && board.m_Item.isSpecial).Count;
    }

    const string Offer = "UI Root/Popup_Manager/OneButton2/";

    /// <summary>
    /// A player past stage 30 plays stage 31, its colours dealt from `seed`, until the reward box
    /// floats in (for 21 seconds) after 30 to 119 seconds at rest: stage 31 reached as the next
    /// stage is a display stage, where it comes whatever its roll (7 in 100) gives. A play without
    /// it is restarted from the pause popup, up to `plays` plays. Returns whether it came.
    /// </summary>
    static bool PlayUntilTheRewardBoxComes(int seed = 5, int plays = 100)
    {
        StartFrontierStage(30, 0, null, seed);
        for (int play = 0; play < plays; play++)
        {
            Run("call UI_ADPresent.OnClickSkip");
            for (int second = 0; second < 120; second += 5)
            {
                Run("wait 5");
                if (GameObject.Find("RewardBox/m_RewardBoxObj") != null)
                {
                    return true;
                }
            }
            Run("key Escape");
            Run("wait 1");
            Run("call PausePop.RestartClick");
            Run("wait 2");
        }
        return false;
    }

    static (int gold, int items, int moves) Holdings(string screen)
    {
        int items = 0;
        for (int i = 0; i < 3; i++)
        {
            items += SecurityPlayerPrefs.GetInt("MyItem" + i, 0);
        }
        return (SecurityPlayerPrefs.GetInt("MyGold", 0), items, int.Parse(Label(screen, Moves)));
    }

    [Fact]
    public void PastStage30TheRewardBoxAdGivesTheRewardItOffers()
    {
        Assert.True(PlayUntilTheRewardBoxComes());
        var before = Holdings(Run("screen"));

        Run("call RewardBox.OnRewardBoxClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 47 TwoButtonPopup", screen);
        int reward = int.Parse(Label(screen, Offer + "CountText").TrimStart('+'));

        Run("call TwoButtonPopup.OnOKClickButton");
        Run("wait 1");
        var after = Holdings(Run("screen"));
        var gain = (after.gold - before.gold, after.items - before.items, after.moves - before.moves);
        Assert.Contains(gain, new[] { (reward, 0, 0), (0, reward, 0), (0, 0, reward) });
    }

    [Fact]
    public void ClosingTheRewardBoxOfferGrantsNothing()
    {
        Assert.True(PlayUntilTheRewardBoxComes());
        var before = Holdings(Run("screen"));

        Run("call RewardBox.OnRewardBoxClick");
        Run("wait 1");
        Run("call TwoButtonPopup.OnCloseClickButton");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Equal(before, Holdings(screen));
    }

    [Fact]
    public void OnStage31AsTheNextStageTheRewardBoxComesOnTheFirstPlayWhateverItsRoll()
    {
        Assert.True(PlayUntilTheRewardBoxComes(1, 1));
    }

    [Fact]
    public void FromStage18TheADPresentBoxDropsBonusItemsOnTheBoard()
    {
        Assert.Contains("popups: 45 UI_ADPresent", StartFrontierStage(17));
        Assert.Equal(0, SpecialItems());

        Run("call UI_ADPresent.OnClickBox");
        Run("wait 5");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.InRange(SpecialItems(), 1, 2);
        Assert.Equal("29", Label(SpendMoves(1, "GB"), Moves));
    }

    [Fact]
    public void SkippingTheADPresentBoxPlaysOnAndAnAdFreePlayerNeverSeesIt()
    {
        StartFrontierStage(17);
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Assert.Equal(0, SpecialItems());
        Assert.Equal("29", Label(SpendMoves(1, "GB"), Moves));
        Host.Quit();

        Assert.Contains("popups: none", StartFrontierStage(17, 0, () => SecurityPlayerPrefs.SetBool("addfreechk", true)));
        Assert.Equal("29", Label(SpendMoves(1, "GB"), Moves));
    }
}
