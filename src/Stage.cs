/*
 * Holds one stage's settings as public fields for serialization: 81-entry cell arrays, count and
 * interval groups per object kind, mission flags, and 9-entry line flags. The constructor is the
 * only logic. It gives every array and list a non-null starting value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One stage of the 9x9 board as stored in Resources/Data/Stage (contracted JSON, see
/// DataManager). A new Stage already holds 81 cells with empty panel lists, the spawn lines (one
/// per column or row) all off and appearColor all off; appearColor[i] is ColorType i + 1
/// (RED..ORANGE).
/// </summary>
[Serializable]
public class Stage
{
    /// <summary>
    /// The constructor creates a separate PanelInfo for each entry, so changing one cell never
    /// touches another. items and colors instead start at their enums' zero values.
    /// </summary>
    public PanelInfo[] panels;
    public ItemType[] items;
    public ColorType[] colors;
    /// <summary>
    /// Starts empty. Each element is a DROP_DIR array, and nothing here fixes that array's length
    /// or ties it to a cell.
    /// </summary>
    public List<DROP_DIR[]> DropDirs;
    public List<int> focus;

    public int scoreStar1;
    public int scoreStar2;
    public int scoreStar3;
    public int limit_Move;

    public MissionType missionType;
    public bool isOrderNMission;
    public bool isOrderSMission;
    public bool isWaferMission;
    public bool isFoodMission;
    public bool isBearMission;
    public bool isIceCreamMission;
    public bool isJamMission;
    public bool isPVPJamMission;
    public bool isPVPMission;
    public List<MissionInfo> missionInfo;

    /// <summary>
    /// None of these count and interval fields is set by the constructor, so each stays 0 unless
    /// loaded data sets it.
    /// </summary>
    public int food_MaxExist;
    public int food_Interval;
    public int food_SpawnCnt;

    public int Spiral_MinExist;
    public int Spiral_MaxExist;
    public int Spiral_Interval;
    public int Spiral_SpawnCnt;

    public int Donut_MinExist;
    public int Donut_MaxExist;
    public int Donut_Interval;
    public int Donut_SpawnCnt;

    public int TimeBomb_MinExist;
    public int TimeBomb_MaxExist;
    public int TimeBomb_Interval;
    public int TimeBomb_SpawnCnt;
    public int TimeBomb_FirstCount;

    public int Bear_MaxExist;
    public int Bear_Interval;
    public int IceCream_Interval;
    public int IceCreamCreator_Interval;

    public MysterySettingType Mystery_SettingType;
    public int Mystery_MinExist;
    public int Mystery_MaxExist;
    public int Mystery_Interval;
    public int Mystery_SpawnCnt;

    public int Chameleon_MinExist;
    public int Chameleon_MaxExist;
    public int Chameleon_Interval;
    public int Chameleon_SpawnCnt;

    public int Key_MinExist;
    public int Key_MaxExist;
    public int Key_Interval;
    public int Key_SpawnCnt;

    public S_TreeSettingType S_Tree_SettingType;
    public S_TreeItemType JewelTreeItem;
    public ColorType JewelTreeItemColor;

    /// <summary>
    /// Each flag array here and in the Y group holds 9 entries, indexes 0 to 8, and every flag
    /// starts false until data sets it.
    /// </summary>
    public bool[] defaultSpawnLine;
    public bool[] foodSpawnLine;
    public bool[] SpiralSpawnLine;
    public bool[] DonutSpawnLine;
    public bool[] TimeBombSpawnLine;
    public bool[] MysterySpawnLine;
    public bool[] ChameleonSpawnLine;
    public bool[] KeySpawnLine;

    public bool[] defaultSpawnLineY;
    public bool[] foodSpawnLineY;
    public bool[] SpiralSpawnLineY;
    public bool[] DonutSpawnLineY;
    public bool[] TimeBombSpawnLineY;
    public bool[] MysterySpawnLineY;
    public bool[] ChameleonSpawnLineY;
    public bool[] KeySpawnLineY;

    /// <summary>
    /// Its length is the numeric value of ColorType.ORANGE, so colour c sits at index (int)c - 1
    /// and ORANGE takes the last index. A colour numbered 0 has no slot, and neither does one
    /// numbered above ORANGE.
    /// </summary>
    public bool[] appearColor;
    public bool isUseGravity;

    public Stage()
    {
        // Sized 9 * 9, so indexes 0 to 80 cover every cell of the board.
        panels = new PanelInfo[9 * 9];
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i] = new PanelInfo();
        }
        items = new ItemType[9 * 9];
        colors = new ColorType[9 * 9];
        DropDirs = new List<DROP_DIR[]>();
        focus = new List<int>();
        missionInfo = new List<MissionInfo>();

        defaultSpawnLine = new bool[9];
        foodSpawnLine = new bool[9];
        SpiralSpawnLine = new bool[9];
        DonutSpawnLine = new bool[9];
        TimeBombSpawnLine = new bool[9];
        MysterySpawnLine = new bool[9];
        ChameleonSpawnLine = new bool[9];
        KeySpawnLine = new bool[9];

        defaultSpawnLineY = new bool[9];
        foodSpawnLineY = new bool[9];
        SpiralSpawnLineY = new bool[9];
        DonutSpawnLineY = new bool[9];
        TimeBombSpawnLineY = new bool[9];
        MysterySpawnLineY = new bool[9];
        ChameleonSpawnLineY = new bool[9];
        KeySpawnLineY = new bool[9];

        appearColor = new bool[(int)ColorType.ORANGE];
    }
}
