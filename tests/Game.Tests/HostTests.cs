/*
 * Covers boot for a returning player and for a first launch, and choosing a stage on the world
 * map, all through the test host's commands. A first launch is a boot with no saved player. A
 * returning player is saved first, and that sends the boot to the world map.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J01 boot (first launch and returning player) and J03 stage choice, from the start.</summary>
public class HostTests : GameTest
{
    [Fact]
    public void ReturningPlayerBootsToTheWorldMapShowingTheSavedGoldAndStars()
    {
        SaveReturningPlayer(2, 750, 5);

        string screen = Boot();

        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("MyGold_Stage: 750", screen);
        Assert.Contains("MyStar: 5", screen);
    }

    [Fact]
    public void FirstLaunchGoesStraightIntoStage1WithTwoOfEachBoosterAndTheNextLandsOnTheMap()
    {
        string screen = Boot();

        Assert.Contains("state: ThreeMatch", screen);
        Assert.Contains("StageLabel: Stage 1", screen);
        // The first-launch flag is cleared during this boot, which is why the next boot lands on
        // the map.
        Assert.False(SecurityPlayerPrefs.GetBool("GamePalyFirst", true));
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(2, SecurityPlayerPrefs.GetInt("MyItem" + i, 0));
            Assert.Contains("CashItemCount" + i + ": 2", screen);
        }
        // The first launch also stores the dates behind the free ad, mission and super sale
        // timers.
        foreach (string key in new[] { "AddFreeDate", "MissionDay", "SuperSaleDay" })
            Assert.NotEqual("", PlayerPrefs.GetString(key, ""));
        Host.Quit();

        Assert.Contains("state: WorldMap", Boot());
    }

    [Fact]
    public void TapOnALockedStageKeepsTheWorldMapAndTheFrontierStageStarts()
    {
        SaveReturningPlayer(2);
        Boot();

        // The stage buttons in screen order: #2 shows stage 3 (the frontier), #3 stage 4 (locked).
        Assert.Contains("Stage1/stageNumberLabel: 4", Host.Execute("screen"));
        // Selecting the locked stage gives an empty reply, and the map stays open.
        Assert.Equal("", Host.Execute("call ScrollStageItem#3.StageSelect"));
        Host.Execute("wait 1");
        Assert.Contains("state: WorldMap", Host.Execute("screen"));

        Host.Execute("call ScrollStageItem#2.StageSelect");
        Host.Execute("wait 1");
        string screen = Host.Execute("screen");
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Contains("StageLabel: Stage 3", screen);
    }
}
