using System;
using UnityEngine;
using Xunit;

/// <summary>
/// A stage started from the world map and played as a player plays it: swaps read off the board
/// that `screen` prints, kept away from the goal colours so that the moves run out.
/// </summary>
public abstract class MatchPlayTest : GameTest
{
    protected const string Moves = "UI Root/UI_ThreeMatch/MoveLabel";
    protected const string Score = "UI Root/UI_ThreeMatch/ScoreLabel";

    /// <summary>
    /// A returning player (who has rated the game, so no rating prompt) who cleared `cleared`
    /// stages with three stars each (past the star gates) taps the frontier stage, its colours
    /// dealt from `seed`; `save` adds to the saved game. Returns the match screen.
    /// </summary>
    protected static string StartFrontierStage(int cleared, int gold = 0, Action save = null, int seed = 1)
    {
        SaveReturningPlayer(cleared, gold, 3 * cleared);
        SecurityPlayerPrefs.SetBool("raterecodechk", true);
        save?.Invoke();
        PlayerPrefs.Save();
        string map = Boot();
        UnityEngine.Random.InitState(seed);
        int button = 0;
        foreach (string line in map.Split('\n'))
        {
            if (line.Contains("/stageNumberLabel: "))
            {
                if (line.Trim().EndsWith(": " + (cleared + 1)))
                {
                    break;
                }
                button++;
            }
        }
        Run("call ScrollStageItem#" + button + ".StageSelect");
        Run("wait 2");
        return Run("screen");
    }

    /// <summary>
    /// As StartFrontierStage, then plays (past the "AD present" box) until the moves run out,
    /// keeping away from the goal colours in `avoid`. A run that clears the stage anyway is played
    /// again from a fresh save with other colours. Returns the game-over screen.
    /// </summary>
    protected string FailFrontierStage(int cleared, int gold, string avoid)
    {
        string screen = null;
        for (int seed = 1; seed <= 5; seed++)
        {
            if (StartFrontierStage(cleared, gold, null, seed).Contains(" UI_ADPresent"))
            {
                Run("call UI_ADPresent.OnClickSkip");
            }
            screen = SpendMoves(40, avoid);
            if (screen.Contains("popups: 4 GameOverPop"))
            {
                break;
            }
            Host.Quit();
            System.IO.Directory.Delete(DataDir, true);
        }
        return screen;
    }

    /// <summary>The cells in lines of three or more of one colour ('?' and '.' make none).</summary>
    static bool[,] Lines(char[,] board)
    {
        var marked = new bool[9, 9];
        for (int a = 0; a < 9; a++)
        {
            for (int b = 0; b < 7; b++)
            {
                if (board[b, a] != '?' && board[b, a] != '.' && board[b, a] == board[b + 1, a] && board[b, a] == board[b + 2, a])
                {
                    marked[b, a] = marked[b + 1, a] = marked[b + 2, a] = true;
                }
                if (board[a, b] != '?' && board[a, b] != '.' && board[a, b] == board[a, b + 1] && board[a, b] == board[a, b + 2])
                {
                    marked[a, b] = marked[a, b + 1] = marked[a, b + 2] = true;
                }
            }
        }
        return marked;
    }

    /// <summary>
    /// What a swap costs the player who wants to run out of moves: the items it bursts, far more
    /// for a goal colour, a special item or a line longer than three, and for the lines that the
    /// items falling after it make at once. -1 when it makes no line.
    /// </summary>
    static int SwapCost(char[,] board, bool[,] special, string avoid)
    {
        bool[,] marked = Lines(board);
        int cost = -1;
        for (int x = 0; x < 9; x++)
        {
            int run = 0;
            for (int y = 0; y < 9; y++)
            {
                if (!marked[x, y])
                {
                    run = 0;
                    continue;
                }
                cost = Math.Max(cost, 0) + 1 + (avoid.IndexOf(board[x, y]) >= 0 || special[x, y] ? 100 : 0);
                if (++run > 3) cost += 100;
            }
        }
        if (cost < 0)
        {
            return cost;
        }

        var fallen = new char[9, 9];
        for (int x = 0; x < 9; x++)
        {
            int write = 8;
            for (int y = 8; y >= 0; y--)
            {
                if (!marked[x, y])
                {
                    fallen[x, write--] = board[x, y];
                }
            }
            while (write >= 0)
            {
                fallen[x, write--] = '?';
            }
        }
        bool[,] cascade = Lines(fallen);
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                cost += cascade[x, y] ? 50 : 0;
            }
        }
        return cost;
    }

    /// <summary>
    /// The cheapest drag that makes a line (SwapCost). Special items, which a player tells apart
    /// on the board, are not swapped.
    /// </summary>
    protected static string FindSwap(string screen, string avoid)
    {
        string[] lines = screen.Replace("\r", "").Split('\n');
        int top = Array.IndexOf(lines, "board:") + 1;
        var board = new char[9, 9];
        var special = new bool[9, 9];
        for (int y = 0; y < 9; y++)
        {
            for (int x = 0; x < 9; x++)
            {
                board[x, y] = lines[top + y][x];
                Item item = MatchManager.Instance.GetBoard(x, y).m_Item;
                special[x, y] = item == null || item.isSpecial;
            }
        }

        string best = null;
        int bestCost = int.MaxValue;
        for (int y = 0; y < 9; y++)
        {
            for (int x = 0; x < 9; x++)
            {
                foreach (var (dx, dy, drag) in new[] { (1, 0, " 20 0"), (0, 1, " 0 -20") })
                {
                    int x2 = x + dx, y2 = y + dy;
                    if (x2 > 8 || y2 > 8 || special[x, y] || special[x2, y2])
                    {
                        continue;
                    }
                    (board[x, y], board[x2, y2]) = (board[x2, y2], board[x, y]);
                    int cost = SwapCost(board, special, avoid);
                    (board[x, y], board[x2, y2]) = (board[x2, y2], board[x, y]);
                    if (cost >= 0 && cost < bestCost)
                    {
                        bestCost = cost;
                        best = "drag Board_" + x + "_" + y + drag;
                    }
                }
            }
        }
        return best;
    }

    /// <summary>Makes up to `moves` swaps (stopping when a popup opens); returns the last screen.</summary>
    protected static string SpendMoves(int moves, string avoid)
    {
        string screen = Run("screen");
        for (int i = 0; i < moves && screen.Contains("popups: none"); i++)
        {
            Run(FindSwap(screen, avoid));
            Run("wait 3");
            screen = Run("screen");
        }
        return screen;
    }

    /// <summary>The text of the label at path that screen shows, or null.</summary>
    protected static string Label(string screen, string path)
    {
        foreach (string line in screen.Replace("\r", "").Split('\n'))
        {
            if (line.StartsWith(path + ": "))
            {
                return line.Substring(path.Length + 2);
            }
        }
        return null;
    }
}

/// <summary>J09 continue after failing, J10 give up or replay a failed stage.</summary>
public class ContinueTests : MatchPlayTest
{
    const string GameOver = "UI Root/Popup_Manager/Game_OverPop/";

    [Fact]
    public void OutOfMovesUpToStage20TheContinueIsFreeAndPlayGoesOn()
    {
        string screen = FailFrontierStage(19, 500, "PR");
        Assert.Contains("popups: 4 GameOverPop", screen);
        Assert.Equal("0", Label(screen, Moves));
        Assert.Equal("Continue", Label(screen, GameOver + "continueFree/continueFree_Label"));

        Run("call GameOverPop.Click_Continue");
        Run("wait 1");
        screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.NotEqual("0", Label(screen, Moves));
        string score = Label(screen, Score);
        Assert.NotEqual(score, Label(SpendMoves(1, "PR"), Score));
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void BeyondStage20TheFirstContinueIsByAdAndTheNextCostsGold()
    {
        string screen = FailFrontierStage(20, 2000, "RY");
        Assert.Equal("Continue", Label(screen, GameOver + "continueAds/continueAds_Label"));
        Assert.Null(Label(screen, GameOver + "continueGold/continueGold_Price"));
        Run("call GameOverPop.Click_Continue");
        Run("wait 1");
        Assert.Contains("popups: none", Run("screen"));
        Assert.Equal(2000, SecurityPlayerPrefs.GetInt("MyGold", -1));

        screen = SpendMoves(30, "RY");
        Assert.Contains("popups: 4 GameOverPop", screen);
        Assert.Equal("1500", Label(screen, GameOver + "continueGold/continueGold_Price"));
        Run("call GameOverPop.Click_Continue");
        Run("wait 1");
        screen = Run("screen");
        Assert.Contains("popups: none", screen);
        Assert.NotEqual("0", Label(screen, Moves));
        Assert.Equal(500, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void ShortOfGoldTheContinueOpensTheShopAndChargesNothing()
    {
        FailFrontierStage(20, 1000, "RY");
        Run("call GameOverPop.Click_Continue");
        Run("wait 1");

        string screen = SpendMoves(30, "RY");
        Assert.Equal("1500", Label(screen, GameOver + "continueGold/continueGold_Price"));
        Run("call GameOverPop.Click_Continue");
        Run("wait 1");
        screen = Run("screen");
        Assert.Contains("popups: 2 ShopPop, 4 GameOverPop", screen);
        Assert.Equal("0", Label(screen, Moves));
        Assert.Equal(1000, SecurityPlayerPrefs.GetInt("MyGold", -1));
    }

    [Fact]
    public void GivingUpWithTheBackKeyReturnsToTheMapWithTheStageUncleared()
    {
        Assert.Contains("popups: 4 GameOverPop", FailFrontierStage(19, 0, "PR"));

        Run("key Escape");
        Run("wait 2");
        string screen = Run("screen");
        Assert.Contains("state: WorldMap", screen);
        Assert.Contains("popups: none", screen);
        Assert.True(GameManager.Instance.playquitchk);
        Assert.Equal(19, SecurityPlayerPrefs.GetInt("CurrentStage", -1));
    }

    [Fact]
    public void ReplayAfterFailingStartsTheStageAfresh()
    {
        Assert.Contains("popups: 4 GameOverPop", FailFrontierStage(19, 0, "PR"));

        Run("call GameOverPop.replayclick");
        Run("wait 2");
        string screen = Run("screen");
        Assert.Contains("StageLabel: Stage 20", screen);
        Assert.Equal("30", Label(screen, Moves));
        Assert.Equal("0", Label(screen, Score));
    }
}
