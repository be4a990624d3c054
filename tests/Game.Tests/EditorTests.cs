using System.IO;
using System.Linq;
using Xunit;

/// <summary>J41 the stage editor: it writes its stage files under the working folder, as in the project, and
/// the match it starts plays them.</summary>
public class EditorTests : GameTest
{
    readonly string projectDir;
    readonly string startDir = Directory.GetCurrentDirectory();

    public EditorTests()
    {
        projectDir = Path.Combine(DataDir, "project");
        Directory.CreateDirectory(projectDir);
        Directory.SetCurrentDirectory(projectDir);
    }

    public override void Dispose()
    {
        Directory.SetCurrentDirectory(startDir);
        base.Dispose();
    }

    [Fact]
    public void ACellEditedOnStage5IsSavedAndTheMatchPlaysItOnce()
    {
        Host.Start("Editor", 5);
        Run("wait 1");
        Assert.DoesNotContain("Jam", Run("screen"));

        // The palette's second panel piece is the jam; a tap on it, then on cells 0 and 10.
        Run("call PanelComp#1.OnMouseDown");
        Run("call EBoard#0.OnMouseDown");
        Run("call EBoard#10.OnMouseDown");
        Assert.Contains("TextInfo: Jam\n<color=yellow>2</color>", Run("screen").Replace("\r", ""));
        // The drop tool turns cell 0 from U to D; on the Y axis (Toggle#0) the first default spawn line goes on.
        Run("call DropComp.OnMouseDown");
        Run("call EBoard#0.OnMouseDown");
        Run("call Toggle#0.set_isOn False");
        Run("wait 1");
        Run("call Toggle#1.set_isOn True");
        Run("call EditorManager.SaveStage");
        Stage saved = DataManager.LoadFromFile<Stage>(Path.Combine(projectDir, "Assets/Data/Stage/A/5.txt"));
        Assert.Contains(saved.panels[10].listinfo, panel => panel.paneltype == PanelType.Jam);
        Assert.Equal(DROP_DIR.D, saved.DropDirs[0][0]);
        Assert.True(saved.isUseGravity);
        Assert.True(saved.defaultSpawnLineY[0]);

        Run("call EditorManager.PlayGame");
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Contains("StageLabel: Stage 5", screen);
        Assert.NotNull(MatchManager.Instance.GetBoard(1, 1).GetPanel(PanelType.Jam));
        Assert.Null(MatchManager.Instance.GetBoard(2, 1).GetPanel(PanelType.Jam));
        Assert.Equal(1, GameManager.Instance.m_GameData.SSD_GetData(5).TotalPlayCnt);
        Run("key Escape");
        Run("wait 1");
        Assert.Contains("pausepop/title: Stage 5", Run("screen"));
    }

    [Fact]
    public void ANewStageIsWrittenBlankLoadedAndPlayed()
    {
        SaveReturningPlayer(2);
        Host.Start("Editor", 40);
        Run("wait 1");
        string file = Path.Combine(projectDir, "Assets/Data/Stage/A/40.txt");

        Run("call EditorManager.NewStage");
        Stage blank = DataManager.LoadFromFile<Stage>(file);
        Assert.All(blank.panels, cell => Assert.Equal(PanelType.Default_Full, Assert.Single(cell.listinfo).paneltype));
        Assert.All(blank.items, item => Assert.Equal(ItemType.Normal, item));
        Assert.All(blank.colors, color => Assert.Equal(ColorType.Rnd, color));

        Run("call EditorManager.LoadStage");
        Run("call EditorManager.SaveStage");
        Stage saved = DataManager.LoadFromFile<Stage>(file);
        Assert.Equal(81, saved.DropDirs.Count);
        Assert.False(saved.isUseGravity);
        Assert.Null(saved.defaultSpawnLineY);
        // The axis switch (Toggle#0) still turns to Y after that save, and back to X after a load of it.
        Run("call Toggle#0.set_isOn False");
        Run("wait 1");
        Assert.Contains("XroY: Y", Run("screen"));
        Run("call EditorManager.LoadStage");
        Run("call Toggle#0.set_isOn True");
        Run("wait 1");
        Assert.Contains("XroY: X", Run("screen"));

        Run("call EditorManager.PlayGame");
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("StageLabel: Stage 40", screen);
        Assert.DoesNotContain('.', StagePlayer.ReadBoard(screen).Cast<char>());
    }
}
