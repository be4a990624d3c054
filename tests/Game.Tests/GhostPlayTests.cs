using System;
using System.IO;
using System.Text.RegularExpressions;
using Jewel.Net;
using UnityEngine;
using Xunit;

/// <summary>J28 ghost replays: the bundled ones play the rival, a played match is recorded.</summary>
public class GhostPlayTests : GameTest
{
    /// <summary>A swap on the board that screen shows which lines up three of a colour, as a drag command.</summary>
    static string Swap(string screen)
    {
        string[] lines = screen.Split('\n');
        int start = Array.FindIndex(lines, line => line.Trim() == "board:");
        if (start < 0) return null;
        var cells = new char[9, 9];
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 9; x++) cells[x, y] = lines[start + 1 + y].Trim()[x];
        Func<int, int, char> at = (x, y) => x < 0 || y < 0 || x > 8 || y > 8 ? '.' : cells[x, y];
        Func<int, int, bool> lined = (x, y) =>
        {
            char c = cells[x, y];
            int across = 1, down = 1;
            for (int i = x - 1; at(i, y) == c; i--) across++;
            for (int i = x + 1; at(i, y) == c; i++) across++;
            for (int i = y - 1; at(x, i) == c; i--) down++;
            for (int i = y + 1; at(x, i) == c; i++) down++;
            return across >= 3 || down >= 3;
        };
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 9; x++)
                foreach (var (dx, dy) in new[] { (1, 0), (0, 1) })
                {
                    int tx = x + dx, ty = y + dy;
                    if (tx > 8 || ty > 8 || cells[x, y] == '.' || cells[tx, ty] == '.') continue;
                    (cells[x, y], cells[tx, ty]) = (cells[tx, ty], cells[x, y]);
                    bool matched = lined(x, y) || lined(tx, ty);
                    (cells[x, y], cells[tx, ty]) = (cells[tx, ty], cells[x, y]);
                    if (matched) return "drag Board_" + x + "_" + y + (dx == 1 ? " 20 0" : " 0 -20");
                }
        return null;
    }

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
            string swap = Swap(Run("screen"));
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
