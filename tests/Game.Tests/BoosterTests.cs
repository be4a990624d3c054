/*
 * Tests start a stage through StartFrontierStage, whose callback writes booster prefs first. They
 * pick a slot with OnClickCashItem, apply the booster by dragging on Board_4_4, and compare the
 * screen labels with the saved MyItem counts and gold.
 */
using UnityEngine;
using Xunit;

/// <summary>J15 boosters (Hammer, Bomb, Lightning): use one on a cell, buy one with gold.</summary>
public class BoosterTests : MatchPlayTest
{
    /// <summary>
    /// Clears the slot's cover flag and sets its count, so the slot can be used.
    /// </summary>
    static void Unlocked(int slot, int count)
    {
        SecurityPlayerPrefs.SetBool("ItemCovers" + slot, false);
        SecurityPlayerPrefs.SetInt("MyItem" + slot, count);
    }

    [Fact]
    public void AHammerOnACellSpendsOneBoosterAndNoMove()
    {
        StartFrontierStage(3, 0, () => Unlocked(0, 2));

        Run("call UI_ThreeMatch.OnClickCashItem 0");
        Run("drag Board_4_4 0 0");
        Run("wait 2");
        string screen = Run("screen");
        Assert.Equal("1", Label(screen, "UI Root/UI_ThreeMatch/CashItemCount0"));
        Assert.Equal("24", Label(screen, Moves));
        // A changed score shows that the hammer acted on the board.
        Assert.NotEqual("0", Label(screen, Score));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("MyItem0", -1));
    }

    [Fact]
    public void WithNoneLeftABoosterIsBoughtWithGoldOrTheShopOpens()
    {
        StartFrontierStage(3, 2000, () => Unlocked(1, 0));

        Run("call UI_ThreeMatch.OnClickCashItem 1");
        Run("wait 1");
        Assert.Contains("popups: 15 ItemBuyPop", Run("screen"));
        Run("call ItemBuyPop.BuyClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Equal("1", Label(screen, "UI Root/UI_ThreeMatch/CashItemCount1"));
        // Gold drops from 2000 to 500, so one slot-1 booster costs 1500.
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("MyItem1", -1));

        Run("call UI_ThreeMatch.OnClickCashItem 1");
        Run("drag Board_4_4 0 0");
        Run("wait 2");
        Run("call UI_ThreeMatch.OnClickCashItem 1");
        Run("wait 1");
        Run("call ItemBuyPop.BuyClick");
        Run("wait 1");
        screen = Run("screen");
        // With 500 gold left, the second purchase opens ShopPop over ItemBuyPop and charges
        // nothing.
        Assert.Contains("popups: 2 ShopPop, 15 ItemBuyPop", screen);
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("MyItem1", -1));
    }

    [Fact]
    public void ACoveredSlotStaysLockedUntilItsTutorialStage()
    {
        StartFrontierStage(8, 0, () =>
        {
            SecurityPlayerPrefs.SetInt("MyItem0", 2);
            SecurityPlayerPrefs.SetInt("MyItem1", 2);
        });
        Run("key Escape");
        Run("wait 1");

        Run("call UI_ThreeMatch.OnClickCashItem 1");
        Run("drag Board_4_4 0 0");
        Run("wait 2");
        string screen = Run("screen");
        Assert.Equal("2", Label(screen, "UI Root/UI_ThreeMatch/CashItemCount1"));
        // Slot 1 is still covered at stage 8, so the drag changes neither its count nor the score.
        Assert.Equal("0", Label(screen, Score));

        Run("call UI_ThreeMatch.OnClickCashItem 0");
        Run("drag Board_4_4 0 0");
        Run("wait 2");
        Assert.Equal("1", Label(Run("screen"), "UI Root/UI_ThreeMatch/CashItemCount0"));
        // GetBool's default of true means this passes only if ItemCovers0 was actually saved as
        // false.
        Assert.False(SecurityPlayerPrefs.GetBool("ItemCovers0", true));
    }
}
