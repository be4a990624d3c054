/*
 * Runs the PVP map through scripted commands: switching map modes, spending and refilling stamina,
 * searching for a ranked rival or falling back to a recorded ghost, practice, and the result and
 * reward popups. SavePvpPlayer and SaveIdleRivals write prefs before Boot, so the game finds them
 * at start. PlayRankedBattle then takes a match from the map to its result with fixed waits.
 * Asserts read the screen dump and SecurityPlayerPrefs, using a -1 default where a value must have
 * been written and 0 where an absent key is acceptable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Jewel.Net;
using Jewel.Net.Packet;
using UnityEngine;
using Xunit;

/// <summary>J07 map mode switch, J24 ranked match, J25 practice, J26 stamina refill, J27 PVP result.</summary>
public class PvpTests : GameTest
{
    /// <summary>A returning player with that stamina whose next stamina point is still minutes away.</summary>
    static void SavePvpPlayer(int cleared, int gold, int stamina)
    {
        SaveReturningPlayer(cleared, gold);
        SecurityPlayerPrefs.SetInt("PVPStemina", stamina);
        // The next stamina point is 200 s away, so no point is added during the shorter tests and
        // the stamina set here stays exact.
        SecurityPlayerPrefs.SetLong("SteminaTime", DateTime.Now.AddSeconds(200).Ticks);
        PlayerPrefs.Save();
    }

    /// <summary>Replays recorded earlier in the places of the mode's bundled ones (same numbers, saved
    /// after them), without the rival's matches: that rival never hurts the player.</summary>
    static void SaveIdleRivals(int mode)
    {
        // The files come from the bundled Resources/Ghost/<mode> folder beside the test binaries.
        // They are only read; the edited copies go into the prefs.
        string[] bundled = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "Ghost", mode.ToString()), "*.txt");
        for (int i = 0; i < bundled.Length; i++)
        {
            var replay = JsonUtility.FromJson<GhostPlayData>(File.ReadAllText(bundled[i]));
            // Dropping every kComboUpdate packet removes the rival's matches from the replay, so
            // playing it back never pushes combos at the player.
            replay.DataList.RemoveAll(packet => Request.ParseFrom(packet.Data).OperatorCode == OpCodes.kComboUpdate);
            // Index i is stored under 9 - i. With mode 1, the first file found becomes
            // GhostPlayData_1_9 and the second GhostPlayData_1_8.
            SecurityPlayerPrefs.SetString("GhostPlayData_" + mode + "_" + (9 - i), JsonUtility.ToJson(replay));
        }
        PlayerPrefs.Save();
    }

    /// <summary>A ranked Character Battle from the PVP map, played to its result (no real rival ever comes).</summary>
    static void PlayRankedBattle()
    {
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.BattleMatchMake");
        // 35 s covers the search until the ghost fallback; the fallback test shows the search
        // still running at 20 s and the match started by 35 s. The 80 s that follow play the match
        // out to the result popup.
        Run("wait 35");
        Run("wait 80");
    }

    [Fact]
    public void FromStageTwentyTheMapSwitchesToPvpModeAndBack()
    {
        SavePvpPlayer(20, 1000, 5);
        Boot();
        // Stage 20 is the threshold here: the switch button exists and its block does not. The
        // next test, at 19, gets the reverse.
        Assert.NotNull(GameObject.Find("WorldMapUI/StageSwitchButton"));
        Assert.Null(GameObject.Find("WorldMapUI/StageSwitchBlock"));

        Run("call WorldMapUI.SetMainStateToPVP");
        string screen = Run("screen");
        Assert.Contains("PVPMode/MyGold_PVP: 1,000", screen);
        Assert.Contains("PVPMode/MyStemina: 5", screen);
        Assert.DoesNotContain("StageMode/MyGold_Stage", screen);
        // At 5 stamina the refill timer is missing from the dump, while at 4 (the expired-timer
        // test) it counts down.
        Assert.DoesNotContain("SteminaRefillTimer", screen);

        Run("call WorldMapUI.SetMainStateToStage");
        screen = Run("screen");
        Assert.Contains("StageMode/MyGold_Stage: 1,000", screen);
        Assert.DoesNotContain("PVPMode/", screen);
    }

    [Fact]
    public void BelowStageTwentyTheModeSwitchIsCovered()
    {
        SavePvpPlayer(19, 0, 5);
        Boot();

        Assert.Null(GameObject.Find("WorldMapUI/StageSwitchButton"));
        Assert.NotNull(GameObject.Find("WorldMapUI/StageSwitchBlock"));
    }

    [Fact]
    public void OutOfStaminaARankedMatchOffersARewardedAdThatRefillsStaminaToFive()
    {
        SavePvpPlayer(20, 1000, 0);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        Run("call PVPMap.BattleMatchMake");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 47 TwoButtonPopup", screen);
        Assert.Contains("OneButton2/NoticeText: Out of stamina. Watch an ad to refill it?", screen);
        Assert.Contains("OneButton2/CountText: +5", screen);

        Run("call TwoButtonPopup.OnOKClickButton");
        Run("wait 1");
        screen = Run("screen");
        // The ad path refills to 5 without touching gold. It then goes on to the matching popup 41
        // that the click asked for.
        Assert.Equal(5, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(1000, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Contains("PVPMode/MyStemina: 5", screen);
        Assert.Contains("popups: 41 UI_Matching", screen);
        Assert.Contains("Matching/MatchTimeLabel: Finding a rival...", screen);
    }

    [Fact]
    public void WithTheAdRefillOnCooldownStaminaCosts500Gold()
    {
        SavePvpPlayer(20, 1000, 0);
        // An ads cooldown 600 s ahead makes the offer cost gold instead. It shows +500, and after
        // OK 1000 - 500 = 500 gold is left.
        SecurityPlayerPrefs.SetLong("adsSteminaTime", DateTime.Now.AddSeconds(600).Ticks);
        PlayerPrefs.Save();
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        Run("call PVPMap.TimeMatchMake");
        Run("wait 1");
        Assert.Contains("OneButton2/CountText: +500", Run("screen"));

        Run("call TwoButtonPopup.OnOKClickButton");
        Run("wait 1");
        Assert.Equal(5, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Contains("PVPMode/MyGold_PVP: 500", Run("screen"));
    }

    [Fact]
    public void ClosingTheRefillOfferKeepsStaminaAndGoldAndStartsNoSearch()
    {
        SavePvpPlayer(20, 1000, 0);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.BattleMatchMake");
        Run("wait 1");

        Run("call TwoButtonPopup.OnCloseClickButton");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(1000, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    /// <summary>One point for the timer that ran out, and one for each further 300 s away.</summary>
    [Theory]
    [InlineData(3, 1)]
    [InlineData(1, 700)]
    public void AnExpiredStaminaTimerAddsAPointPerIntervalAndRestartsTheCountdown(int stamina, int secondsPast)
    {
        SaveReturningPlayer(20);
        SecurityPlayerPrefs.SetInt("PVPStemina", stamina);
        SecurityPlayerPrefs.SetLong("SteminaTime", DateTime.Now.AddSeconds(-secondsPast).Ticks);
        PlayerPrefs.Save();
        Boot();

        Run("call WorldMapUI.SetMainStateToPVP");
        Run("wait 1");
        string screen = Run("screen");
        // First case: 3 stamina with the timer 1 s past gains the expired point, so 3 + 1 = 4.
        // Second case: 1 stamina with 700 s past gains 1, plus 700 / 300 = 2 whole intervals, so 1
        // + 3 = 4.
        Assert.Equal(4, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Contains("PVPMode/MyStemina: 4", screen);
        // The countdown restarts at a full 300 s, so within the one-second wait it reads 05:00 or
        // 04:5x.
        Assert.Matches(new Regex("SteminaTimer/SteminaRefillTimer: 0(4:5\\d|5:00)"), screen);
    }

    [Fact]
    public void ARankedMatchFallsBackToAGhostAfterTheWaitAndALossPays10Gold()
    {
        SavePvpPlayer(20, 1000, 5);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        Run("call PVPMap.BattleMatchMake");
        // At 20 s no rival has come yet. The game is still on the map with the matching popup
        // showing the elapsed time.
        Run("wait 20");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: 41 UI_Matching", screen);
        Assert.Contains("Matching/MatchTimeLabel: Finding a rival... 20s", screen);

        Run("wait 15");
        screen = Run("screen");
        // By 35 s a ghost stage (20000 to 20004) is loaded with a generated two-word name. One
        // stamina point and one play count have been spent.
        Assert.Contains("state: PVP", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2000[0-4]"), screen);
        Assert.Matches(new Regex("UI_PVP/OpponentUI/Name: [A-Z][a-z]+[A-Z][a-z]+"), screen);
        Assert.Equal(4, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("PVPPlayCount", -1));

        Run("wait 80");
        screen = Run("screen");
        Assert.Contains("popups: 42 UI_MatchResult", screen);
        Assert.Contains("MatchResult/Buttons0.Label: Exit", screen);
        Assert.Contains("MatchResult/Buttons1.Label: Revenge", screen);
        // A loss pays 10 gold (1000 + 10 = 1010) and leaves WinCount unwritten.
        Assert.Equal(1010, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("WinCount", 0));

        // Going by the labels above, Buttons0 is the Exit button.
        Run("drag MatchResult/Buttons0.Button 0 0");
        Run("wait 1");
        screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
        Assert.Contains("PVPMode/MyGold_PVP: 1,010", screen);
    }

    [Fact]
    public void BackOnTheMatchingPopupAfterAnAdRefillCancelsTheSearch()
    {
        SavePvpPlayer(20, 1000, 0);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.BattleMatchMake");
        Run("wait 1");
        Run("call TwoButtonPopup.OnOKClickButton");
        // Escape comes 5 s into the search started by the refill. The 40 s wait goes past the 35 s
        // fallback, so a search that was not cancelled would show state PVP.
        Run("wait 5");

        Run("key Escape");
        Run("wait 40");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
        Assert.Equal(5, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        // Stamina stays at the refilled 5 and PVPPlayCount is never written, so the cancelled
        // search charged nothing.
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("PVPPlayCount", 0));
    }

    [Fact]
    public void PracticeAgainstAGhostSpendsNoStaminaPaysNothingAndOffersOnlyExit()
    {
        SavePvpPlayer(20, 1000, 5);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        // Practice starts a ghost match directly, with no search, so the game is in PVP after 2 s.
        Run("call PVPMap.BattlePractice");
        Run("wait 2");
        Assert.Contains("state: PVP", Run("screen"));

        Run("wait 80");
        string screen = Run("screen");
        Assert.Contains("popups: 42 UI_MatchResult", screen);
        Assert.Matches(new Regex("MatchResult/Buttons[12].Label: Exit"), screen);
        Assert.DoesNotContain("Revenge", screen);
        Assert.DoesNotContain("Get Reward", screen);
        Assert.Equal(5, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(1000, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("WinCount", 0));
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("PVPPlayCount", 0));
        // Practice records no replay: DataDir holds no GhostPlayData_ file afterwards.
        Assert.Empty(Directory.GetFiles(DataDir, "GhostPlayData_*"));
    }

    [Fact]
    public void ARankedWinPays200AndGetRewardAddsTheStreakGold()
    {
        SavePvpPlayer(20, 1000, 5);
        // The idle rivals never score, so the ranked match ends in a win.
        SaveIdleRivals(1);
        Boot();

        PlayRankedBattle();
        string screen = Run("screen");
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("WinCount", -1));
        // A win pays 200 at once (1000 + 200 = 1200). The 100 on the label is streak gold, paid
        // only through Get Reward, which brings the balance to 1300.
        Assert.Equal(1200, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Contains("MatchResult/RewardLabel: 100", screen);
        Assert.Contains("MatchResult/Notice: No rematch with this rival.", screen);

        Run("drag MatchResult/Buttons0.Button 0 0");
        Run("wait 1");
        Assert.Contains("ConfirmPop/ConfirmButtonlabel: Get Reward", Run("screen"));
        Run("call UI_MatchResultConfirm.OnClickNext");
        Run("wait 5");
        screen = Run("screen");
        Assert.Equal(1300, SecurityPlayerPrefs.GetInt("MyGold", -1));
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("PVPMode/MyGold_PVP: 1,300", screen);
    }

    [Fact]
    public void NextChallengeAfterAWinSearchesTheSameModeAgain()
    {
        SavePvpPlayer(20, 1000, 5);
        SaveIdleRivals(1);
        Boot();
        PlayRankedBattle();

        // Buttons2 leads to a confirm whose Next starts a new search in the mode just played.
        Run("drag MatchResult/Buttons2.Button 0 0");
        Run("wait 1");
        Run("call UI_MatchResultConfirm.OnClickNext");
        Run("wait 2");
        string screen = Run("screen");
        // The newline after UI_Matching shows it is the last entry, so the result popup has
        // closed.
        Assert.Contains("popups: 41 UI_Matching\n", screen);
        Assert.Contains("Matching/MatchTimeLabel: Finding a rival...", screen);

        Run("wait 40");
        screen = Run("screen");
        Assert.Contains("state: PVP", screen);
        Assert.Contains("popups: none", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2000[0-4]"), screen);
        // After the second ranked match, stamina is 5 - 2 = 3 and the play count is 2.
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("PVPStemina", -1));
        Assert.Equal(2, SecurityPlayerPrefs.GetInt("PVPPlayCount", -1));
    }

    [Fact]
    public void APracticeResultAfterAClaimedWinOffersNoRewardAndTheBackKeyLeaves()
    {
        SavePvpPlayer(20, 1000, 5);
        SaveIdleRivals(1);
        Boot();
        PlayRankedBattle();
        Run("drag MatchResult/Buttons0.Button 0 0");
        Run("wait 1");
        Run("call UI_MatchResultConfirm.OnClickNext");
        Run("wait 5");
        Assert.Equal(1300, SecurityPlayerPrefs.GetInt("MyGold", -1));

        Run("call PVPMap.BattlePractice");
        Run("wait 85");
        Assert.Contains("popups: 42 UI_MatchResult", Run("screen"));
        // This practice result has no Buttons0, so the back key is the way out.
        Assert.Null(GameObject.Find("MatchResult/Buttons0.Button"));
        Run("key Escape");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
        Assert.Equal(1300, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void TheTipsGoOnChangingWhenTheSearchOutlastsEveryTip()
    {
        SavePvpPlayer(20, 1000, 5);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        // The matching popup as a search opens it, with no rival ever found.
        Popup_Manager.INSTANCE.popup_index = 41;
        Popup_Manager.INSTANCE.Popup_Push();
        // Sampling starts only after 85 s of searching. The five samples are 10 s apart and must
        // show more than one tip.
        Run("wait 85");
        var tips = new HashSet<string>();
        for (int i = 0; i < 5; i++)
        {
            tips.Add(Regex.Match(Run("screen"), "Matching/TipLabel: (.*)").Groups[1].Value);
            Run("wait 10");
        }
        Assert.True(tips.Count > 1);
    }

    [Fact]
    public void AnOccupationPracticeNamesTerritoryChangesRightAndKeepsOnlyTheLatestBoardCapture()
    {
        SavePvpPlayer(20, 1000, 5);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.OccPractice");
        // Polls for up to 20 × 0.5 s = 10 s until the ghost opponent's data exists, before
        // subscribing to it.
        for (int i = 0; i < 20 && PVP_Manager.Instance.OpponentPVPData == null; i++)
            Run("wait 0.5");
        var jamNotices = new List<(PVPData.NoticeType type, float delta)>();
        // The same handler serves both players and records only jam increase and decrease notices,
        // with their signed deltas.
        Action<PVPData.NoticeType, float, PVPData> collect = (type, delta, data) =>
        {
            if (type == PVPData.NoticeType.JamIncrease || type == PVPData.NoticeType.JamDecrease) jamNotices.Add((type, delta));
        };
        PVP_Manager.Instance.MyPVPData.OnDataChanged += collect;
        PVP_Manager.Instance.OpponentPVPData.OnDataChanged += collect;
        UITexture screenshot = GameObject.Find("UI_PVP/BoardCapture").GetComponent<BoardCapture>()._uitextureScreenshot;
        var captures = new List<Texture>();
        for (int i = 0; i < 120; i++)
        {
            Run("wait 1");
            // Captures are compared by reference, so each texture assigned to the screenshot is
            // added once, however many seconds it stays.
            if (screenshot.mainTexture != null && !captures.Exists(texture => ReferenceEquals(texture, screenshot.mainTexture)))
                captures.Add(screenshot.mainTexture);
        }

        Assert.True(captures.Count > 2);
        for (int i = 0; i < captures.Count - 1; i++)
            Assert.True(captures[i] == null);
        Assert.Contains(jamNotices, notice => notice.delta > 0);
        Assert.Contains(jamNotices, notice => notice.delta < 0);
        // Both signs must occur, and each notice's type must agree with the sign of its delta.
        foreach (var notice in jamNotices)
            Assert.Equal(notice.delta > 0 ? PVPData.NoticeType.JamIncrease : PVPData.NoticeType.JamDecrease, notice.type);
    }
}
