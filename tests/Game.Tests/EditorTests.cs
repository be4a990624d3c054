using System.IO;
using Xunit;

/// <summary>J41 the stage editor: it writes its stage files under the working folder, as in the project.</summary>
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
    public void TheEditorWritesANewStageSavesTheLoadedOneAndPlayGameStartsItInTheMatch()
    {
        SaveReturningPlayer(2);
        Host.Start("Editor");
        Run("wait 1");
        string file = Path.Combine(projectDir, "Assets/Data/Stage/A/1.txt");

        Run("call EditorManager.NewStage");
        Stage blank = DataManager.LoadFromFile<Stage>(file);
        Assert.All(blank.panels, cell => Assert.Equal(PanelType.Default_Full, Assert.Single(cell.listinfo).paneltype));
        Assert.All(blank.items, item => Assert.Equal(ItemType.Normal, item));
        Assert.All(blank.colors, color => Assert.Equal(ColorType.Rnd, color));

        Run("call EditorManager.SaveStage");
        Stage saved = DataManager.LoadFromFile<Stage>(file);
        Assert.Equal(DataManager.LoadStage(1).items, saved.items);
        Assert.Equal(81, saved.DropDirs.Count);
        Assert.False(saved.isUseGravity);
        Assert.Null(saved.defaultSpawnLineY);

        Run("call EditorManager.PlayGame");
        Run("wait 3");
        string screen = Run("screen");
        Assert.Contains("scene: Threematch", screen);
        Assert.Contains("state: ThreeMatch", screen);
        Assert.Contains("StageLabel: Stage 1", screen);
        Assert.DoesNotContain(".........", screen);
    }
}
