using System.IO;
using System.Text.RegularExpressions;
using Jewel.Net;
using UnityEngine;
using Xunit;

/// <summary>J28 ghost replays: the bundled ones play the rival, a played match is recorded.</summary>
public class GhostPlayTests : GameTest
{
    [Fact]
    public void TheBundledReplaysOfTimeScoreAndOccupationPlayTheRival()
    {
        SaveReturningPlayer(20);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");

        Run("call PVPMap.TimePractice");
        Run("wait 35");
        string screen = Run("screen");
        Assert.Contains("state: PVP", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2100[0-4]"), screen);
        Assert.Matches(new Regex("UI_PVP/OpponentUI/Score: [1-9]"), screen);
        Run("wait 45");
        Run("drag MatchResult/Buttons1.Button 0 0");
        Run("drag MatchResult/Buttons2.Button 0 0");
        Run("wait 1");
        Assert.Contains("state: WorldMap", Run("screen"));

        Run("call PVPMap.OccPractice");
        Run("wait 20");
        screen = Run("screen");
        Assert.Contains("state: PVP", screen);
        Assert.Matches(new Regex("UI_ThreeMatch/StageLabel: Stage 2200[0-4]"), screen);
        Assert.Matches(new Regex("UI_PVP/TurnCount: 1[0-5]"), screen);
    }

    [Fact]
    public void APlayedPracticeMatchIsRecordedAsAReplay()
    {
        SaveReturningPlayer(20);
        Boot();
        Run("call WorldMapUI.SetMainStateToPVP");
        Run("call PVPMap.BattlePractice");
        Run("wait 7");
        for (int i = 0; i < 120; i++)
        {
            string screen = Run("screen");
            string swap = screen.Contains("board:") ? StagePlayer.FindSwap(StagePlayer.ReadBoard(screen), true) : null;
            if (swap != null) Run(swap);
            Run("wait 0.5");
        }
        Run("wait 15");
        Run("drag MatchResult/Buttons1.Button 0 0");
        Run("drag MatchResult/Buttons2.Button 0 0");
        Run("wait 1");
        Assert.Contains("state: WorldMap", Run("screen"));

        string file = Assert.Single(Directory.GetFiles(DataDir, "GhostPlayData_1_*.txt"));
        string saved = File.ReadAllText(file);
        var replay = JsonUtility.FromJson<GhostPlayData>(saved);
        Assert.Equal(1, replay.PlayType);
        Assert.True(replay.DataList.Count >= 20);
        Assert.Equal(saved, SecurityPlayerPrefs.GetString(Path.GetFileNameWithoutExtension(file), ""));
    }
}
