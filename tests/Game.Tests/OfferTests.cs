/*
 * Tests the ad-free offer and its purchase, the super sale, and a package cooldown.
 * ReturnAfterTheSecondInterstitial waits, pauses and resumes, then enters and leaves stage 11, and
 * returns the map screen where the ad-free offer may show. A buy made before
 * StandardPurchasingModule.TestPaid is set leaves the offer open and grants nothing, so a test
 * sets it just before the buy it wants to succeed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>J17 removing ads and the ad-free offer, J19 the super sale.</summary>
public class OfferTests : GameTest
{
    /// <summary>Two interstitials (one on resume, one on leaving a stage), then back on the world map.</summary>
    static string ReturnAfterTheSecondInterstitial()
    {
        Run("wait 181");
        Run("pause");
        Run("resume");
        // Stage 11 is tapped from the screen as it is after the resume. Escape followed by
        // PausePop.ExitClick then leaves it.
        Run(StagePlayer.TapStage(Run("screen"), 11));
        Run("wait 2");
        Run("key Escape");
        Run("wait 1");
        Run("call PausePop.ExitClick");
        Run("wait 1");
        return Run("screen");
    }

    [Fact]
    public void AdFreeOfferRemovesAdsOnlyWhenPaid()
    {
        SaveReturningPlayer(10);
        Boot();
        Assert.Contains("popups: 7 AD_Free", ReturnAfterTheSecondInterstitial());

        Run("call AD_Free.BuyClick");
        Run("wait 1");
        // TestPaid is not set yet, so the buy leaves the offer open and addfreechk false.
        Assert.Contains("popups: 7 AD_Free", Run("screen"));
        Assert.False(SecurityPlayerPrefs.GetBool("addfreechk"));

        StandardPurchasingModule.TestPaid = true;
        Run("call AD_Free.BuyClick");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Assert.True(SecurityPlayerPrefs.GetBool("addfreechk"));

        Run("call WorldMapUI.goldplusclick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 2 ShopPop", screen);
        // Once ads are removed, the shop no longer shows restore.
        Assert.DoesNotContain("ShopPop/restore", screen);
    }

    [Fact]
    public void AdFreeOfferIsNotShownAgainAfterItsEighthShowing()
    {
        SaveReturningPlayer(10);
        // Seven showings are saved, so this boot shows the offer for the eighth time and the next
        // boot's run shows none.
        SecurityPlayerPrefs.SetInt("Addfreepopupcnt", 7);
        PlayerPrefs.Save();
        Boot();
        Assert.Contains("popups: 7 AD_Free", ReturnAfterTheSecondInterstitial());
        Run("quit");

        Boot();
        Assert.DoesNotContain("AD_Free", ReturnAfterTheSecondInterstitial());
    }

    [Fact]
    public void ASuperSaleDayStartsADaysSaleWithItsCountdownOnTheMap()
    {
        SaveReturningPlayer(2);
        // A super sale day one day in the past starts a new day's sale at boot. The map countdown
        // starts from 23:59, and the first gold pack in the shop reads 2,600.
        PlayerPrefs.SetString("SuperSaleDay", DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
        string screen = Boot();
        Assert.True(WorldMapUI.instance.supersaleicon.gameObject.activeSelf);
        Assert.Matches("supersaleicon/supersaletime: 23:59:\\d\\d", screen);

        Run("call WorldMapUI.goldplusclick");
        Run("wait 1");
        Assert.Contains("ShopPop/goldlabel0: 2,600", Run("screen"));
    }

    [Fact]
    public void APackageCoolDownSavedEarlierEndsWhileTheGameRuns()
    {
        SaveReturningPlayer(2);
        DateTime end = DateTime.Now.AddSeconds(4);
        // The cooldown end is stored as DateTime ticks. The test sleeps in real time past it, then
        // lets two seconds of game time run so the game clears it to 0.
        SecurityPlayerPrefs.SetLong("PackageTime", end.Ticks);
        PlayerPrefs.Save();
        Boot();

        while (DateTime.Now < end) System.Threading.Thread.Sleep(100);
        Run("wait 2");
        Assert.Equal(0, SecurityPlayerPrefs.GetLong("PackageTime"));
    }

    [Fact]
    public void SuperSaleHoursShowTheSaleAndTheShopCreditsSaleGold()
    {
        // The time server at 3 UTC places the boot inside sale hours, so the icon shows without
        // any saved sale day.
        StartTimeServer(new DateTime(2025, 6, 1, 3, 0, 0, DateTimeKind.Utc));
        SaveReturningPlayer(2);
        Boot();
        Assert.True(WorldMapUI.instance.supersaleicon.gameObject.activeSelf);
        Run("call WorldMapUI.SuperSaleIconClick");
        Run("wait 1");
        Assert.Contains("SuperSale/title: Super Sale", Run("screen"));
        Run("call SuperSale.buybuttonclick");

        Run("call WorldMapUI.goldplusclick");
        Run("wait 1");
        Assert.Contains("ShopPop/goldlabel0: 2,600", Run("screen"));
        int gold = SecurityPlayerPrefs.GetInt("MyGold");
        StandardPurchasingModule.TestPaid = true;
        Run("call ShopPop.GoldBuyClick 0");
        Run("wait 2");
        // With TestPaid set, buying the first pack credits the sale amount of 2600 on top of the
        // gold held before.
        Assert.Equal(gold + 2600, SecurityPlayerPrefs.GetInt("MyGold"));
    }
}
