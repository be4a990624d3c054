using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Plays a three-match stage as a player: reads the board from screen and drags swaps.</summary>
static class StagePlayer
{
    /// <summary>The value screen shows for the label whose path ends with name, or null.</summary>
    public static string Label(string screen, string name)
    {
        string line = screen.Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.Contains("/" + name + ": "));
        return line?.Substring(line.IndexOf("/" + name + ": ") + name.Length + 3);
    }

    /// <summary>The board screen prints, [x, y] with y = 0 the top row.</summary>
    public static char[,] ReadBoard(string screen)
    {
        string[] lines = screen.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        int start = Array.IndexOf(lines, "board:");
        var board = new char[9, 9];
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 9; x++)
                board[x, y] = lines[start + 1 + y][x];
        return board;
    }

    /// <summary>
    /// The drag that swaps two neighbouring items: with makesLine the one that makes the most and longest
    /// lines (the given colours counting more), else one that makes none. Null when there is none.
    /// </summary>
    public static string FindSwap(char[,] board, bool makesLine, string preferred = "")
    {
        string best = null;
        int bestScore = 0;
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 9; x++)
                foreach (var (dx, dy) in new[] { (1, 0), (0, 1) })
                {
                    int x2 = x + dx, y2 = y + dy;
                    if (x2 > 8 || y2 > 8 || board[x, y] == '.' || board[x2, y2] == '.' || board[x, y] == board[x2, y2]) continue;
                    Swap(board, x, y, x2, y2);
                    int score = LineScore(board, x, y, preferred) + LineScore(board, x2, y2, preferred);
                    Swap(board, x, y, x2, y2);
                    // A drag up on the screen is the row above (y - 1), so the row below is a drag down.
                    string drag = dx == 1 ? $"drag Board_{x}_{y} 20 0" : $"drag Board_{x}_{y} 0 -20";
                    if (!makesLine && score == 0) return drag;
                    if (makesLine && score > 0 && score * 10 + y > bestScore)
                    {
                        bestScore = score * 10 + y;
                        best = drag;
                    }
                }
        return best;
    }

    static void Swap(char[,] b, int x1, int y1, int x2, int y2)
    {
        (b[x1, y1], b[x2, y2]) = (b[x2, y2], b[x1, y1]);
    }

    static int LineScore(char[,] b, int x, int y, string preferred)
    {
        char c = b[x, y];
        int h = 1 + Run(b, x, y, -1, 0, c) + Run(b, x, y, 1, 0, c);
        int v = 1 + Run(b, x, y, 0, -1, c) + Run(b, x, y, 0, 1, c);
        int n = (h >= 3 ? h : 0) + (v >= 3 ? v : 0);
        if (h >= 4 || v >= 4 || (h >= 3 && v >= 3)) n *= 3;
        return n * (preferred.IndexOf(c) >= 0 ? 4 : 1);
    }

    static int Run(char[,] b, int x, int y, int dx, int dy, char c)
    {
        int n = 0;
        for (x += dx, y += dy; x >= 0 && x < 9 && y >= 0 && y < 9 && b[x, y] == c; x += dx, y += dy) n++;
        return n;
    }

    /// <summary>Makes lines (of the preferred colours first) until a popup opens; returns that screen.</summary>
    public static string PlayUntilPopup(string preferred = "")
    {
        string screen = Host.Execute("screen");
        for (int i = 0; i < 80 && screen.Contains("popups: none"); i++)
        {
            string swap = FindSwap(ReadBoard(screen), true, preferred);
            if (swap != null) Host.Execute(swap);
            Host.Execute("wait 1");
            screen = Host.Execute("screen");
        }
        return screen;
    }

    /// <summary>Waits (at most 20 s of game time) until screen lists the popup; returns that screen.</summary>
    public static string WaitForPopup(string popup)
    {
        string screen = Host.Execute("screen");
        for (int i = 0; i < 20 && !screen.Contains(popup); i++)
        {
            Host.Execute("wait 1");
            screen = Host.Execute("screen");
        }
        return screen;
    }

    /// <summary>The call that taps the world-map button showing stage n (1-based).</summary>
    public static string TapStage(string screen, int n)
    {
        var labels = screen.Split('\n').Where(l => l.Contains("/stageNumberLabel: ")).Select(l => l.Substring(l.LastIndexOf(' ') + 1).Trim()).ToList();
        return "call ScrollStageItem#" + labels.IndexOf(n.ToString()) + ".StageSelect";
    }

    /// <summary>Plays the stage on screen to its result popup and lets the stars and gold count up.</summary>
    public static string ClearStage(string preferred)
    {
        Assert.Contains("popups: 16 StageClearPop", PlayUntilPopup(preferred));
        string screen = WaitForPopup("popups: 18 GameResultPop");
        for (int i = 0; i < 20; i++)
        {
            Host.Execute("wait 2");
            string next = Host.Execute("screen");
            if (Label(next, "rewardgold") == Label(screen, "rewardgold")) return next;
            screen = next;
        }
        return screen;
    }
}

/// <summary>J05: a three-match stage played by drags to its result, and on to the next stage.</summary>
public class StagePlayTests : GameTest
{
    [Fact]
    public void FirstStageClearedByDragsPaysStarGoldSavesTheRecordAndNextStartsStage2()
    {
        Boot();

        string result = StagePlayer.ClearStage("R");

        int stars = SecurityPlayerPrefs.GetInt("MyStar", 0);
        int gold = new[] { 20, 50, 100 }[stars - 1];
        Assert.Equal("+" + gold, StagePlayer.Label(result, "rewardgold"));
        Assert.Equal(gold, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Contains("\"BestStartCnt\":" + stars, SecurityPlayerPrefs.GetString("SSD_1", ""));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));

        Run("call GameResultPop.nextlevelclick");
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Equal("Stage 2", StagePlayer.Label(screen, "StageLabel"));
    }

    [Fact]
    public void BackKeyDuringTheStageClearKeepsTheClear()
    {
        Boot();
        Assert.Contains("popups: 16 StageClearPop", StagePlayer.PlayUntilPopup("R"));
        Run("wait 0.5");

        Run("key Escape");
        Assert.Contains("popups: 18 GameResultPop", StagePlayer.WaitForPopup("popups: 18 GameResultPop"));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));
        Assert.InRange(SecurityPlayerPrefs.GetInt("MyStar", 0), 1, 3);
    }

    [Fact]
    public void SwapWithoutALineIsUndoneAndCostsNoMoveWhileALineCostsOne()
    {
        Boot();
        string before = Run("screen");
        char[,] board = StagePlayer.ReadBoard(before);

        Run(StagePlayer.FindSwap(board, false));
        Run("wait 1");
        string after = Run("screen");
        Assert.Equal(StagePlayer.Label(before, "MoveLabel"), StagePlayer.Label(after, "MoveLabel"));
        Assert.Equal(board, StagePlayer.ReadBoard(after));

        Run(StagePlayer.FindSwap(board, true));
        Run("wait 2");
        Assert.Equal(int.Parse(StagePlayer.Label(before, "MoveLabel")) - 1, int.Parse(StagePlayer.Label(Run("screen"), "MoveLabel")));
    }

    [Fact]
    public void MapFlungDownWhileItShowsTheReplayedStagesNewStarsStillTakesTaps()
    {
        SaveReturningPlayer(3);
        Run(StagePlayer.TapStage(Boot(), 1));
        Run("wait 2");
        StagePlayer.ClearStage("R");
        Run("call GameResultPop.PlayExit");
        Run("wait 0.1");

        Run("drag \"Scroll View\" 0 -1000");
        Run("wait 2");
        Run("call WorldMapUI.OptionClick");
        Run("wait 1");
        Assert.Contains("popups: 1 OptionPop", Run("screen"));
    }

    [Fact]
    public void ReplayBelowTheRecordKeepsItAndPaysNoGoldAgain()
    {
        SaveReturningPlayer(1, 500, 3);
        SecurityPlayerPrefs.SetString("SSD_1", "{\"BestScore\":999999,\"BestStartCnt\":3,\"FailCount\":0,\"TotalPlayCnt\":1,\"TotalClearCnt\":1,\"TotalFailCnt\":0}");
        UnityEngine.PlayerPrefs.Save();
        Run(StagePlayer.TapStage(Boot(), 1));
        Run("wait 2");

        string result = StagePlayer.ClearStage("R");

        Assert.Equal("+0", StagePlayer.Label(result, "rewardgold"));
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", 0));
        Assert.Equal(3, SecurityPlayerPrefs.GetInt("MyStar", 0));
        Assert.Contains("\"BestScore\":999999,\"BestStartCnt\":3", SecurityPlayerPrefs.GetString("SSD_1", ""));
        Assert.Equal(1, SecurityPlayerPrefs.GetInt("CurrentStage", 0));
    }

    [Fact]
    public void TappingTheNextStageAsItBreaksSetsItsLookOnceNotAtEachLaterStart()
    {
        SaveReturningPlayer(3, 0, 9);
        SecurityPlayerPrefs.SetBool("raterecodechk", true);
        UnityEngine.PlayerPrefs.Save();
        Run(StagePlayer.TapStage(Boot(), 4));
        Run("wait 2");
        StagePlayer.ClearStage("RBP");
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            // Stage 5 starts to break as the map comes back; the player taps it at once.
            Run("call GameResultPop.PlayExit");
            string screen = Run("screen");
            for (int i = 0; i < 60 && !screen.Contains("state: WorldMap"); i++)
            {
                Run("wait 0.0167");
                screen = Run("screen");
            }
            Run(StagePlayer.TapStage(screen, 5));
            Run("wait 2");
            // Twice back to the map, from the pause that the app's return opens, and into stage 5.
            for (int i = 0; i < 2; i++)
            {
                Run("pause");
                Run("resume");
                Run("wait 1");
                Run("call PausePop.ExitClick");
                Run("wait 2");
                Run(StagePlayer.TapStage(Run("screen"), 5));
                Run("wait 2");
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("state: ThreeMatch", Run("screen"));
        // The break's callback sets the stage's look and logs this line.
        Assert.Single(log.ToString().Split('\n'), l => l.Contains("Playable Data Event  : 5"));
    }
}
