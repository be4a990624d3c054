using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The game played through the host, as a player would: from the start, typed commands only.</summary>
public class HostTests : IDisposable
{
    readonly string dataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public HostTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Environment.SetEnvironmentVariable("GAME_ONLINE", "0");
    }

    public void Dispose()
    {
        Host.Quit();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        Environment.SetEnvironmentVariable("GAME_ONLINE", null);
        Directory.Delete(dataDir, true);
    }

    /// <summary>The saved game of a player who has played before and cleared `cleared` stages.</summary>
    static void SaveReturningPlayer(int cleared, int gold, int stars)
    {
        Engine.Reset();
        SecurityPlayerPrefs.SetBool("GamePalyFirst", false);
        SecurityPlayerPrefs.SetInt("CurrentStage", cleared);
        SecurityPlayerPrefs.SetInt("MyGold", gold);
        SecurityPlayerPrefs.SetInt("MyStar", stars);
        SecurityPlayerPrefs.SetInt("CurrenLanguage", (int)TableDataManager.Language.EN);
        PlayerPrefs.Save();
    }

    [Fact]
    public void ReturningPlayerBootsToTheWorldMapShowingTheSavedGoldAndStars()
    {
        SaveReturningPlayer(2, 750, 5);

        Host.Start("Splash");
        Host.Execute("wait 3");
        string screen = Host.Execute("screen");

        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("MyGold_Stage: 750", screen);
        Assert.Contains("MyStar: 5", screen);
    }

    [Fact]
    public void TapOnALockedStageKeepsTheWorldMapAndTheFrontierStageStarts()
    {
        SaveReturningPlayer(2, 0, 0);
        Host.Start("Splash");
        Host.Execute("wait 3");

        // The stage buttons in screen order: #2 shows stage 3 (the frontier), #3 stage 4 (locked).
        Assert.Contains("Stage1/stageNumberLabel: 4", Host.Execute("screen"));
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
