/*
 * Shares from the world map and checks three things: 1000 gold is paid (500 to 1500), sharechk is
 * stored, and the share icon stays hidden after a reboot.
 */
using UnityEngine;
using Xunit;

/// <summary>J37 share for gold.</summary>
public class ShareTests : GameTest
{
    [Fact]
    public void ASuccessfulShareGives1000GoldAndTheOfferIsGoneForGood()
    {
        SaveReturningPlayer(2, 500);
        Boot();
        Run("call WorldMapUI.ShareClick");
        Run("wait 1");
        Assert.Contains("popups: 38 SharePop", Run("screen"));

        Run("call SharePop.ShareClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Contains("MyGold_Stage: 1,500", screen);
        Assert.Equal(1500, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.True(SecurityPlayerPrefs.GetBool("sharechk", false));
        Assert.False(WorldMapUI.instance.Share_icon.gameObject.activeSelf);

        Run("quit");
        Boot();
        Assert.False(WorldMapUI.instance.Share_icon.gameObject.activeSelf);
    }
}
