/*
 * Buys a gold pack and a package through the shop popups, with StandardPurchasingModule.TestPaid
 * deciding whether a purchase goes through. Each test first clicks buy while unpaid and checks
 * that nothing was granted. It then sets TestPaid and clicks again.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>J16 buying gold in the shop, J18 buying a package.</summary>
public class ShopTests : GameTest
{
    [Fact]
    public void GoldPackIsCreditedOnlyWhenPaidAndTheShopCountsUpToTheNewBalance()
    {
        SaveReturningPlayer(2, 100);
        Boot();
        Run("call WorldMapUI.goldplusclick");
        Run("wait 1");
        Assert.Contains("ShopPop/goldlabel0: 2,000", Run("screen"));

        Run("call ShopPop.GoldBuyClick 0");
        Run("wait 2");
        // Unpaid, the balance stays at the saved 100.
        Assert.Equal(100, SecurityPlayerPrefs.GetInt("MyGold"));

        StandardPurchasingModule.TestPaid = true;
        Run("call ShopPop.GoldBuyClick 0");
        Run("wait 2");
        // Paid, the first pack adds its 2,000 gold: 100 + 2000 = 2100. The new balance shows in
        // the shop and, after Escape, on the map.
        Assert.Equal(2100, SecurityPlayerPrefs.GetInt("MyGold"));
        Assert.Contains("ShopPop/mygold: 2,100", Run("screen"));

        Run("key Escape");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Contains("MyGold_Stage: 2,100", screen);
    }

    [Fact]
    public void PaidPackageGrantsGoldAndBoostersAndItsCardShowsSoldOut()
    {
        SaveReturningPlayer(30);
        // raterecodechk keeps the rate popup that appears from stage 25 off the map, so the
        // package popup opens alone.
        SecurityPlayerPrefs.SetBool("raterecodechk", true);
        PlayerPrefs.Save();
        Boot();
        Run("call WorldMapUI.PackageiconClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 35 SpecialItemPop", screen);
        Assert.Contains("itemlist0/goldcnt: 5,000", screen);
        Assert.Contains("itemlist0/price: $0.01", screen);

        Run("call Specialitem#0.SpecialbuyClick");
        Run("wait 2");
        Assert.False(SecurityPlayerPrefs.GetBool("Packageitem1buychk"));

        StandardPurchasingModule.TestPaid = true;
        Run("call Specialitem#0.SpecialbuyClick");
        Run("wait 2");
        screen = Run("screen");
        Assert.True(SecurityPlayerPrefs.GetBool("Packageitem1buychk"));
        Assert.Equal(5000, SecurityPlayerPrefs.GetInt("MyGold"));
        // The package grants 5,000 gold and two of MyItem0. Its card then shows Close in place of
        // a price, while the next card still sells.
        Assert.Equal(2, SecurityPlayerPrefs.GetInt("MyItem0"));
        Assert.Contains("MyGold_Stage: 5,000", screen);
        Assert.Contains("itemlist0/closebutton: Close", screen);
        Assert.DoesNotContain("itemlist0/price:", screen);
        Assert.Contains("itemlist1/price: $0.01", screen);
    }
}
