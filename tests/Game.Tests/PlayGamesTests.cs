/*
 * Drives the game's options and Game_Center popups through scripted Run commands, then checks the
 * screen dump and SecurityPlayerPrefs. Each test saves a returning player and boots. Where
 * something must persist, the test quits and boots again before checking. Log captures the console
 * text written during one command, so a test can look for a Play Games line in it.
 */
using System;
using System.IO;
using Xunit;

/// <summary>J33 cloud save and load, J34 Play Games sign-in and achievements, through the options.</summary>
public class PlayGamesTests : GameTest
{
    static void OpenGameCenter()
    {
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Run("call OptionPop.GameCenterClick");
        Run("wait 1");
    }

    /// <summary>What the game and its stand-ins log while the action runs.</summary>
    static string Log(Action action)
    {
        // Console.Out is swapped for a StringWriter only while the action runs. The finally
        // restores the previous writer even if the action throws, so later output does not keep
        // going into the buffer.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    [Fact]
    public void ACloudSaveLoadedLaterBringsBackTheSavedProgress()
    {
        SaveReturningPlayer(12, 750, 20);
        Boot();
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Run("call OptionPop.CloudSaveClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 33 NoticePop, 1 OptionPop", screen);
        Assert.Contains("NoticeList/noticetxt: Your data has been saved.", screen);
        Assert.True(SecurityPlayerPrefs.GetBool("Login"));
        Run("quit");

        // This second save overwrites local progress with less (stage 3, 10 gold), so only the
        // cloud load can bring back stage 12 and 750 gold.
        SaveReturningPlayer(3, 10, 1);
        Boot();
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Run("call OptionPop.CloudLoadClick");
        Run("wait 1");
        AssertSavedProgressLoaded(Run("screen"));
    }

    [Fact]
    public void SigningInForTheAchievementsSavesTheLoginAndShowsThePlayerFromThenOn()
    {
        SaveReturningPlayer(2);
        Boot();
        OpenGameCenter();
        string screen = Run("screen");
        Assert.Contains("popups: 10 Game_Center, 1 OptionPop", screen);
        Assert.DoesNotContain("gamecenter_login/username", screen);

        Assert.Contains("[Play Games] achievements UI", Log(() => Run("call Game_Center.AchievementClick")));
        Assert.True(SecurityPlayerPrefs.GetBool("Login"));
        Assert.Contains("gamecenter_login/username: " + Environment.UserName, Run("screen"));

        Run("quit");
        Boot();
        OpenGameCenter();
        Assert.Contains("gamecenter_login/username: " + Environment.UserName, Run("screen"));
    }

    [Fact]
    public void AnAchievementTierIsReportedAndKeptOnlyOnceSignedIn()
    {
        SaveReturningPlayer(2);
        Boot();
        Run("call Cheat.TestCase1");
        // The two GetInt defaults differ on purpose. A default of 0 here passes when the key was
        // never written, while the -1 default below passes only if signing in wrote 1.
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("AcvScoreIndex", 0));

        OpenGameCenter();
        Run("call Game_Center.LoginClick");
        Assert.Contains("[Play Games] achievement ACHIEVEMENT_ID_SCORE_1 progress 100", Log(() => Run("call Cheat.TestCase1")));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("AcvScoreIndex", -1));
    }
}
