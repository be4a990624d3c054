/*
 * Checks the hot-time gift popup that a returning player gets at launch when the time server
 * reports a moment inside a gift window. Each test saves a player, may start the time server,
 * boots, and reads the gift from the popup's label before paying it by moving the popup to the
 * bottom. AssertGiftPaid then compares the prefs with the gold the test saved. The flag
 * HotTimeHour1 and the day stored in HotTimeDay decide whether the same window pays again.
 */
using System;
using Xunit;

/// <summary>J02: the hot-time gift, shown at launch inside a UTC window (02-05, 10-13, 19-22) once per window.</summary>
public class DailyRewardTests : GameTest
{
    /// <summary>
    /// Hour 3 UTC lies in the first window, 02-05, which is the window HotTimeHour1 marks as used.
    /// </summary>
    static readonly DateTime InFirstWindow = new DateTime(2025, 3, 4, 3, 0, 0, DateTimeKind.Utc);

    /// <summary>The gift is gold (the label shows the amount) or one booster (the label is hidden), times 2 when doubled.</summary>
    static void AssertGiftPaid(string shown, int gold, int times)
    {
        // A null label means the booster gift, so the three booster counts together must equal
        // times. For a gold label of 50 with 100 gold saved and times 2, gold must read 100 + 50 *
        // 2 = 200.
        if (shown == null)
            Assert.Equal(times, SecurityPlayerPrefs.GetInt("MyItem0", 0) + SecurityPlayerPrefs.GetInt("MyItem1", 0) + SecurityPlayerPrefs.GetInt("MyItem2", 0));
        else
            Assert.Equal(gold + int.Parse(shown) * times, SecurityPlayerPrefs.GetInt("MyGold", 0));
    }

    [Fact]
    public void GiftShownAtThreeUtcIsPaidOnOk()
    {
        SaveReturningPlayer(2, 100);
        StartTimeServer(InFirstWindow);

        string screen = Boot();
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: 0 DailyRewardPop", screen);
        Assert.Equal("Hot Time Gift", StagePlayer.Label(screen, "title"));
        string shown = StagePlayer.Label(screen, "DailyRewardLabel");

        // Moving the popup to the bottom stands for the OK tap; the wait lets the payout and the
        // close finish.
        Run("call Parent_Pop.MoveToBottom");
        Run("wait 3");

        AssertGiftPaid(shown, 100, 1);
        Assert.True(SecurityPlayerPrefs.GetBool("HotTimeHour1", false));
        Assert.False(string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("dailyRewardDate", "")));
        Assert.Contains("popups: none", Run("screen"));
    }

    [Fact]
    public void WatchingTheAdDoublesTheGift()
    {
        SaveReturningPlayer(2, 100);
        StartTimeServer(InFirstWindow);
        string shown = StagePlayer.Label(Boot(), "DailyRewardLabel");

        Run("call DailyRewardPop.OnClickAddReward");
        Run("wait 1");
        Run("call Parent_Pop.MoveToBottom");
        Run("wait 3");

        AssertGiftPaid(shown, 100, 2);
    }

    [Fact]
    public void NoGiftOfflineAndNoSecondGiftInTheSameWindow()
    {
        SaveReturningPlayer(2, 100);
        // No time server is started yet, so this boot shows no popup; the test counts this as
        // offline.
        Assert.Contains("popups: none", Boot());
        Host.Quit();

        StartTimeServer(InFirstWindow);
        Assert.Contains("popups: 0 DailyRewardPop", Boot());
        Run("call Parent_Pop.MoveToBottom");
        Run("wait 3");
        Host.Quit();

        // This boot falls in the same window as the previous one, which is already marked used, so
        // no popup opens.
        Assert.Contains("popups: none", Boot());
    }

    [Fact]
    public void WindowUsedYesterdayGivesTheGiftAgainToday()
    {
        SaveReturningPlayer(2, 100);
        // A used flag stored with the day before does not block today's window: the stored day
        // differs from the server's day, so the popup shows again.
        SecurityPlayerPrefs.SetInt("HotTimeDay", InFirstWindow.Day - 1);
        SecurityPlayerPrefs.SetBool("HotTimeHour1", true);
        UnityEngine.PlayerPrefs.Save();
        StartTimeServer(InFirstWindow);

        Assert.Contains("popups: 0 DailyRewardPop", Boot());
    }
}
