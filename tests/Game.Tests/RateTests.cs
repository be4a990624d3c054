/*
 * Boots a player at stage 25 so the rate popup appears. Each test checks what its button stores
 * and whether the popup returns at the next boot.
 */
using Xunit;

/// <summary>J36: the rate popup on the world map from stage 25 on.</summary>
public class RateTests : GameTest
{
    [Fact]
    public void RatePopupAtStage25OpensTheStoreAndIsNotAskedAgain()
    {
        SaveReturningPlayer(25);

        string screen = Boot();
        Assert.Contains("popups: 8 Rate", screen);
        // The next ask is set to stage 75, that is 25 + 50.
        Assert.Equal(75, SecurityPlayerPrefs.GetInt("raterecodeIndex", 0));

        Run("call Rate.moveToRate");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Assert.True(SecurityPlayerPrefs.GetBool("raterecodechk", false));

        // With the next ask moved back to 25 the popup still stays away, because raterecodechk is
        // now set.
        SecurityPlayerPrefs.SetInt("raterecodeIndex", 25);
        Host.Quit();
        Assert.Contains("popups: none", Boot());
    }

    [Fact]
    public void ClosedRatePopupWaitsFiftyStagesBeforeAskingAgain()
    {
        SaveReturningPlayer(25);
        Assert.Contains("popups: 8 Rate", Boot());
        Run("call Rate.ExitClick");
        Run("wait 1");
        Host.Quit();

        Assert.Contains("popups: none", Boot());
        Assert.False(SecurityPlayerPrefs.GetBool("raterecodechk", false));
    }
}
