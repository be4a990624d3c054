/*
 * Opens the guide from the options popup, pages through all nine pages and checks that it closes
 * back onto the options.
 */
using Xunit;

/// <summary>J44: the how-to-play guide, opened from the options, paged through and closed on its last page.</summary>
public class GuideTests : GameTest
{
    [Fact]
    public void GuideFromTheOptionsPagesToNineAndClosesBackToTheOptions()
    {
        SaveReturningPlayer(2);
        Boot();
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Run("call OptionPop.GameInfoClick");
        Run("wait 1");

        string screen = Run("screen");
        Assert.Contains("popups: 5 GameinfoPop, 1 OptionPop", screen);
        Assert.Equal("How to Play", StagePlayer.Label(screen, "title"));
        Assert.Equal("1/9", StagePlayer.Label(screen, "nowpagelabel"));
        // Each NextPage must show the new page number, hide the previous page and show the current
        // one. On page 3, for example, infopage1 is absent and infopage2 is present.
        for (int page = 2; page <= 9; page++)
        {
            Run("call GameinfoPop.NextPage");
            screen = Run("screen");
            Assert.Equal(page + "/9", StagePlayer.Label(screen, "nowpagelabel"));
            Assert.Null(StagePlayer.Label(screen, "infopage" + (page - 2)));
            Assert.NotNull(StagePlayer.Label(screen, "infopage" + (page - 1)));
        }

        // Next on page 9 closes the guide, leaving only the options popup.
        Run("call GameinfoPop.NextPage");
        Run("wait 1");
        Assert.Contains("popups: 1 OptionPop", Run("screen"));
    }
}
