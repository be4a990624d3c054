/*
 * Builds a Stage with every board cell filled and a range of mission, gravity and spawn settings.
 * It saves the stage with DataManager.SaveToFile into a fresh temp folder and loads it back.
 * Equality is checked by serializing both stages with JsonFx and comparing the text. The folder is
 * removed afterwards whatever the outcome.
 */
using System.IO;
using JsonFx.Json;
using Xunit;

public class StageFileTests
{
    [Fact]
    public void StageSavedToFileReadsBackEqual()
    {
        Stage stage = new Stage();
        for (int i = 0; i < stage.panels.Length; i++)
        {
            stage.panels[i].listinfo.Add(new PanelData { paneltype = PanelType.Default_Full, defence = -1 });
            stage.items[i] = ItemType.Normal;
            stage.colors[i] = ColorType.Rnd;
            stage.DropDirs.Add(new[] { DROP_DIR.U });
        }
        ConveyerBeltInfo belt = new ConveyerBeltInfo { Type = ConveyerBeltType.Mid, Dir_In = ConveyerBeltDir.Left, Dir_Out = ConveyerBeltDir.Bottom, Bottom = true };
        // The belt is stored as JSON text inside addData, so that text must come back unchanged
        // through the save and the load.
        stage.panels[40].listinfo.Add(new PanelData { paneltype = PanelType.ConveyerBelt, addData = JsonWriter.Serialize(belt) });
        stage.items[10] = ItemType.None;
        stage.colors[10] = ColorType.None;
        stage.DropDirs[5] = new[] { DROP_DIR.L, DROP_DIR.D };
        stage.isUseGravity = true;
        stage.focus.Add(12);
        stage.missionType = MissionType.Jam;
        stage.isJamMission = true;
        stage.missionInfo.Add(new MissionInfo { kind = MissionKind.Yellow, count = 25 });
        stage.missionInfo.Add(new MissionInfo { kind = MissionKind.Jam, count = 30 });
        stage.scoreStar1 = 1000;
        stage.limit_Move = 25;
        stage.Mystery_SettingType = MysterySettingType.Mystery_Hard;
        stage.defaultSpawnLine[3] = true;
        stage.appearColor[0] = true;
        // The random folder name gives each run its own path, which does not exist before the
        // save.
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Stage", "7.txt");

        try
        {
            DataManager.SaveToFile(path, stage);
            Stage read = DataManager.LoadFromFile<Stage>(path);

            // The saved text has no panels key, yet the reloaded stage must match in full, panels
            // included.
            Assert.DoesNotContain("\"panels\"", File.ReadAllText(path));
            Assert.Equal(JsonWriter.Serialize(stage), JsonWriter.Serialize(read));
        }
        finally
        {
            // Two levels up from the file is the random folder. Deleting it recursively removes
            // the Stage folder and the file with it.
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(path)), true);
        }
    }
}
