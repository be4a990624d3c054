/*
 * Tests boot the game and drive it through Run commands. They check ad rewards, how often
 * interstitials show and the free-coin cooldown against saved prefs, the screen dump and the
 * captured console. The constructor sends Console output into a StringWriter and Dispose puts the
 * old writer back, so Interstitials counts only ad lines written during this test. Some tests call
 * ADManager and UnityAds_Manager directly to see how a request is accepted, refused and reported.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>J08 the reward ad on the result screen, J39 the ads lifecycle, J43 free coins on the world map.</summary>
public class AdsTests : GameTest
{
    /// <summary>
    /// Holds all Console output from construction on, while console keeps the writer that was in
    /// force before so Dispose can restore it.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    public AdsTests()
    {
        Console.SetOut(log);
    }

    public override void Dispose()
    {
        Console.SetOut(console);
        base.Dispose();
    }

    int Interstitials()
    {
        // Split gives one piece more than there are markers. A log with two interstitial lines
        // splits into three pieces, so 3 − 1 = 2; a log with none gives 1 − 1 = 0.
        return log.ToString().Split("[AdMob] interstitial").Length - 1;
    }

    /// <summary>Plays the stage until its result popup has shown its stars.</summary>
    static string ClearStageToResult()
    {
        StagePlayer.PlayUntilPopup();
        Run("wait 6");
        return Run("screen");
    }

    [Fact]
    public void RewardAdOnTheResultScreenPaysFourTimesTheStarGold()
    {
        Boot();
        Assert.Contains("popups: 18 GameResultPop", ClearStageToResult());
        int starGold = SecurityPlayerPrefs.GetInt("MyGold");
        Assert.True(starGold > 0);

        Run("call GameResultPop.rewardAdClick");
        Run("wait 1");
        // The ad adds four times the star gold, so the total is five times it: with 40 star gold,
        // MyGold becomes 200 and the label reads +200. The trailing newline stops +2000 from
        // matching.
        Assert.Equal(5 * starGold, SecurityPlayerPrefs.GetInt("MyGold"));
        Assert.Contains("gameresult/rewardgold: +" + 5 * starGold + "\n", Run("screen"));

        // A second tap must pay nothing more.
        Run("call GameResultPop.rewardAdClick");
        Run("wait 1");
        Assert.Equal(5 * starGold, SecurityPlayerPrefs.GetInt("MyGold"));
    }

    [Fact]
    public void SkippingTheStarCountUpThenWatchingTheAdCountsToTheExactTotal()
    {
        Boot();
        StagePlayer.PlayUntilPopup();
        while (!Run("screen").Contains("popups: 18 GameResultPop")) Run("wait 0.02");
        // Polling in 0.02-second steps starts this wait right after the popup appears, so
        // BgClickEvent lands while the stars are still counting up.
        Run("wait 0.78");
        Run("call GameResultPop.BgClickEvent");
        // The gold is read after the skip, and the ad must still pay exactly five times it.
        int starGold = SecurityPlayerPrefs.GetInt("MyGold");

        Run("call GameResultPop.rewardAdClick");
        Run("wait 3");
        Assert.Contains("gameresult/rewardgold: +" + 5 * starGold + "\n", Run("screen"));
    }

    [Fact]
    public void ResultAdButtonIsCoveredWhenTheReplayEarnedNoStarGold()
    {
        SaveReturningPlayer(2, 300);
        // A saved BestScore of 99999 and BestStartCnt of 3 for stage 1 leave the replay no star
        // gold, so the ad pays 0 and gold stays at the saved 300.
        DataManager.SaveToPlayerPrefs("SSD_1", new SSD { BestScore = 99999, BestStartCnt = 3 });
        PlayerPrefs.Save();
        Run(StagePlayer.TapStage(Boot(), 1));
        Run("wait 2");
        Assert.Contains("popups: 18 GameResultPop", ClearStageToResult());

        Run("call GameResultPop.rewardAdClick");
        Run("wait 1");
        Assert.Equal(300, SecurityPlayerPrefs.GetInt("MyGold"));
        Assert.Contains("gameresult/rewardgold: +0", Run("screen"));
    }

    [Fact]
    public void InterstitialOnResumeShowsFromStageTenAtMostOncePerWindow()
    {
        SaveReturningPlayer(10);
        Boot();
        // After wait 181 the first resume shows one interstitial. Pausing again at once shows
        // none, and only another 181 brings the second.
        Run("wait 181");
        Run("pause");
        Run("resume");
        Assert.Equal(1, Interstitials());

        Run("pause");
        Run("resume");
        Assert.Equal(1, Interstitials());

        Run("wait 181");
        Run("pause");
        Run("resume");
        Assert.Equal(2, Interstitials());
    }

    [Fact]
    public void NoInterstitialOrBannerBelowStageTenOrWhenAdFree()
    {
        SaveReturningPlayer(9);
        Boot();
        Run("wait 181");
        Run("pause");
        Run("resume");
        Assert.Equal(0, Interstitials());
        Run("quit");

        SaveReturningPlayer(10);
        SecurityPlayerPrefs.SetBool("addfreechk", true);
        PlayerPrefs.Save();
        // Clearing the log makes the next count see only the second boot.
        log.GetStringBuilder().Clear();
        Boot();
        Run("wait 181");
        Run("pause");
        Run("resume");
        Assert.Equal(0, Interstitials());
        Assert.DoesNotContain("[AdMob] banner", log.ToString());
    }

    [Fact]
    public void SecondAdRequestWhileAnAdPlaysIsRefused()
    {
        SaveReturningPlayer(2);
        Boot();
        // second stays null unless the callback runs, and Assert.False on a bool? fails on null.
        // So the test also proves that the callback ran and that its request, made while the first
        // ad played, was refused. The null check stops a repeated callback from asking again.
        bool? second = null;
        bool first = ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Lobby", (isSuccess, message) =>
        {
            if (second == null) second = ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Lobby");
        });

        Assert.True(first);
        Assert.False(second);
        // Once the first ad has finished, a new request is accepted again.
        Assert.True(ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Lobby"));
    }

    [Fact]
    public void EachAdReportsItsOutcomeOnceAndAnInterstitialRequestShowsTheInterstitial()
    {
        SaveReturningPlayer(2);
        Boot();
        var results = new System.Collections.Generic.List<bool>();
        Assert.True(ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Lobby", (isSuccess, message) => results.Add(isSuccess)));
        // Asserting right after ShowAD returns shows that the outcome arrives exactly once, before
        // the call returns.
        Assert.Equal(new[] { true }, results);

        results.Clear();
        Assert.True(ADManager.Instance.ShowAD(ADManager.ADType.Interstitial, "Lobby", (isSuccess, message) => results.Add(isSuccess)));
        Assert.Equal(1, Interstitials());
        Assert.Equal(new[] { true }, results);
        Assert.False(ADManager.Instance.isADPlaying);

        // A type Unity Ads has no placement for shows nothing and says so.
        string failure = null;
        UnityAds_Manager.Instance.Show(ADManager.ADType.Banner, (isSuccess, message) => failure = isSuccess + " " + message);
        Assert.Equal("False Failed", failure);
    }

    [Fact]
    public void FreeCoinAdPaysTheRewardRowAndStartsItsCooldown()
    {
        SaveReturningPlayer(3, 1000);
        Boot();
        Run("call WorldMapUI.freecoinclick");
        Run("wait 2");

        string screen = Run("screen");
        Assert.Equal(1100, SecurityPlayerPrefs.GetInt("MyGold"));
        Assert.Contains("MyGold_Stage: 1,100", screen);
        Assert.Contains("freecoin/freecointime: 04:5", screen);
        // FreeCoinTime holds DateTime ticks about 300 seconds ahead. The range allows for the boot
        // and the two-second wait, and the label reading 04:5 agrees with it.
        Assert.InRange(new DateTime(SecurityPlayerPrefs.GetLong("FreeCoinTime")), DateTime.Now.AddSeconds(290), DateTime.Now.AddSeconds(300));
    }

    [Fact]
    public void FreeCoinIsIgnoredDuringTheCooldownAndItsExpiryMovesToTheNextRowWrappingToTheFirst()
    {
        SaveReturningPlayer(3, 1000);
        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", 7);
        // The cooldown ends on the wall clock, four seconds from now, so the test sleeps in real
        // time until then.
        DateTime end = DateTime.Now.AddSeconds(4);
        SecurityPlayerPrefs.SetLong("FreeCoinTime", end.Ticks);
        PlayerPrefs.Save();
        Boot();
        Run("call WorldMapUI.freecoinclick");
        Run("wait 1");
        Assert.Equal(1000, SecurityPlayerPrefs.GetInt("MyGold"));

        while (DateTime.Now < end) Thread.Sleep(100);
        Run("wait 2");
        // Expiry moves the index from the last row, 7, back to 0, and the cooldown label goes
        // away.
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("FreeRewardnowindex"));
        Assert.DoesNotContain("freecointime", Run("screen"));

        Run("call WorldMapUI.freecoinclick");
        Run("wait 2");
        Assert.Equal(1100, SecurityPlayerPrefs.GetInt("MyGold"));
    }

    [Fact]
    public void FreeRewardOfABoosterOpensTheRewardPopupAndAddsTheBooster()
    {
        SaveReturningPlayer(3);
        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", 2);
        PlayerPrefs.Save();
        Boot();
        int boosters = SecurityPlayerPrefs.GetInt("MyItem0");
        Run("call WorldMapUI.freecoinclick");
        Run("wait 1");

        // Row 2 is a booster: instead of paying gold it opens DailyRewardPop and adds one MyItem0.
        Assert.Contains("popups: 0 DailyRewardPop", Run("screen"));
        Assert.Equal(boosters + 1, SecurityPlayerPrefs.GetInt("MyItem0"));
    }
}
