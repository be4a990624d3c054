/*
 * Tests the daily special missions: starting and clearing a mission stage, taking the reward after
 * the last level, and the period whose end is stored in the MissionDay pref. SetMissionDay writes
 * that end into plain prefs as "yyyy/MM/dd HH:mm:ss" before boot. The mission level lives in the
 * secure pref nowmissionlevel.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>J20 the daily special missions.</summary>
public class MissionTests : GameTest
{
    static void SetMissionDay(DateTime day)
    {
        PlayerPrefs.SetString("MissionDay", day.ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    [Fact]
    public void SpecialMissionClearRaisesTheMissionLevelAndReopensTheMissionBoard()
    {
        SaveReturningPlayer(2);
        // A freshly saved player shows the mission timer under the icon at 23:59 and some seconds.
        Assert.Matches("missionicon/missiontime: 23:59:\\d\\d", Boot());
        Assert.True(WorldMapUI.instance.missionicon.gameObject.activeSelf);
        Run("call WorldMapUI.MissionIconClick");
        Run("wait 1");
        Assert.Contains("popups: 26 SpecialMissionPop", Run("screen"));
        Run("call SpecialMissionPop.ChallengeClick");
        Run("wait 1");
        Assert.Contains("ChallengingMission/rewardgold: 300", Run("screen"));

        Run("call MissionPop.StartClick");
        Run("wait 2");
        Assert.Contains("StageLabel: Stage 3", Run("screen"));
        // Stage 3 is played until a popup opens. After the clear the mission board opens again,
        // and the level rises from 0 to 1.
        StagePlayer.PlayUntilPopup();
        Run("wait 4");

        Assert.Contains("popups: 26 SpecialMissionPop", Run("screen"));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("nowmissionlevel"));
    }

    [Fact]
    public void LastMissionLevelOpensTheRewardOfAllLevelsAndTakingItEndsTheMissions()
    {
        SaveReturningPlayer(2, 100);
        // Level 5 is the last one, so the icon opens the reward popup instead of the board.
        SecurityPlayerPrefs.SetInt("nowmissionlevel", 5);
        SetMissionDay(DateTime.Now.AddDays(2));
        Boot();
        Run("call WorldMapUI.MissionIconClick");
        Run("wait 1");
        string screen = Run("screen");
        Assert.Contains("popups: 27 MissionRewardPop", screen);
        Assert.Contains("missionreward/rewardgold: 4,800", screen);

        Run("call MissionRewardPop.RewardClick");
        Run("wait 2");
        // The 100 saved gold plus the 4,800 reward gives 4900. Level 6 ends the missions, so the
        // icon then opens nothing.
        Assert.Equal(4900, SecurityPlayerPrefs.GetInt("MyGold"));
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("MyItem0"));
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("MyItem1"));
        Assert.Equal(2, SecurityPlayerPrefs.GetInt("MyItem2"));
        Assert.Equal(6, SecurityPlayerPrefs.GetInt("nowmissionlevel"));

        Run("call WorldMapUI.MissionIconClick");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
    }

    [Fact]
    public void MissionLevelIsKeptWithinTheThreeDayPeriodAndResetAfterIt()
    {
        SaveReturningPlayer(2);
        SecurityPlayerPrefs.SetInt("nowmissionlevel", 3);
        // An end one day away is still within the period, so level 3 is kept.
        SetMissionDay(DateTime.Now.AddDays(1));
        Boot();
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("nowmissionlevel"));
        Run("quit");

        SaveReturningPlayer(2);
        // An end one minute past makes the boot reset the level to 0 and set a new end about three
        // days out. The check uses 2.9 days to allow for the time the boot takes.
        SetMissionDay(DateTime.Now.AddMinutes(-1));
        Boot();
        Assert.Equal(0, SecurityPlayerPrefs.GetInt("nowmissionlevel"));
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("MissionDay")) > DateTime.Now.AddDays(2.9));
    }
}
