/*
 * Drives a 9 by 9 stage editor: it builds the cell grid, loads a stage from DataManager into the
 * cells, mirrors the stage's spawn line flags in rows of UI toggles, and writes everything back on
 * save. CSD is the shared state: LoadStage replaces it, the toggle methods copy between it and the
 * toggles, and SaveStage hands it to DataManager. One switch toggle chooses whether the spawn
 * toggles show the X arrays or the Y arrays, and Update copies out and back in whenever it flips.
 * A text panel lists counts of the non-default items and panels on the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class EditorManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; TextInfoUpdate and DrawTextInfo reach the cells and the text through it, so
    /// they need Awake to have run.
    /// </summary>
    public static EditorManager Instance;

    /// <summary>
    /// PlayerPrefs keys; PlayGame stores the stage number under SaveStageKey and the set number
    /// under DataSetKey before loading the play scene.
    /// </summary>
    public static string DataSetKey = "SelectDataSet";
    public static string SaveStageKey = "EditingStage";
    public static string EditorToPlayKey = "EditorToPlay";

    public GameObject EBoard_Prefab;
    public Text TextInfo;
    public Transform EditorField;

    public List<Toggle> List_Toggle_Default;
    public List<Toggle> List_Toggle_Food;
    public List<Toggle> List_Toggle_Spiral;
    public List<Toggle> List_Toggle_Donut;
    public List<Toggle> List_Toggle_TimeBomb;
    public List<Toggle> List_Toggle_Mystery;
    public List<Toggle> List_Toggle_Chameleon;
    public List<Toggle> List_Toggle_Key;
    public Toggle ToggleSwitch;
    public Text ToggleSwitchText;

    /// <summary>
    /// Member names double as the child names under CheckGroups/AllCheckGroups, which
    /// clickAllCheckToggle finds through ToString; NUM has no case in its switch.
    /// </summary>
    public enum TOGGLE_TYPE
    {
        DEFAULT,
        FOOD,
        SPIRAL,
        DONUT,
        TIMEBOMB,
        MYSTERY,
        CHAMELEON,
        KEY,
        NUM
    }
    /// <summary>
    /// Selecting a DropComp shows the Drop_EBoard object of every cell; selecting any other
    /// component, or null, hides them all. The as cast yields null for other types, which Unity's
    /// bool conversion treats as false.
    /// </summary>
    public Comp SelectComp
    {
        get { return m_SelectComp; }
        set
        {
            if (value as DropComp)
            {
                for (int i = 0, Count = m_ListEBoard.Count; i < Count; i++)
                {
                    m_ListEBoard[i].Drop_EBoard.gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0, Count = m_ListEBoard.Count; i < Count; i++)
                {
                    m_ListEBoard[i].Drop_EBoard.gameObject.SetActive(false);
                }
            }
            m_SelectComp = value;
        }
    }
    /// <summary>
    /// Spacing between neighbouring cells in EditorField's local units, used by CreateCells for
    /// both axes.
    /// </summary>
    private float CellWidth = 80f;
    private float CellHight = 80f;
    public List<EBoard> m_ListEBoard;
    private Comp m_SelectComp;
    /// <summary>
    /// The stage being edited; LoadStage replaces it, and the toggle, save and info methods read
    /// and write this one object in place.
    /// </summary>
    public Stage CSD;
    /// <summary>
    /// Set and stage numbers passed to DataManager on every load and save, so changing them picks
    /// which stage the next LoadStage or SaveStage touches.
    /// </summary>
    public int m_Set;
    public int m_Stage;
    /// <summary>
    /// True only while Left Control is held; Update refreshes it every frame.
    /// </summary>
    public bool isControl;
    /// <summary>
    /// True means the spawn toggles show the arrays without a suffix (X), false means the Y arrays;
    /// Update compares it with ToggleSwitch to detect a flip.
    /// </summary>
    private bool ToggleOn = true;

    /// <summary>
    /// Counts per type shown in TextInfo; a type has an entry only while its count is above zero.
    /// </summary>
    public Dictionary<ItemType, int> Dic_TextInfo_Item = new Dictionary<ItemType, int>();
    public Dictionary<PanelType, int> Dic_TextInfo_Panel = new Dictionary<PanelType, int>();
    void Awake()
    {
        Instance = this;
        // FindChild matches exact child names, so renaming any of these scene objects makes the
        // lookup return null and the following GetComponent call throw.
        TextInfo = transform.FindChild("TextInfo").GetComponent<Text>();
        EditorField = transform.FindChild("EditorField");
        Transform Check = transform.FindChild("CheckGroups");
        ToggleSwitch = Check.FindChild("ToggleSwitch").GetComponent<Toggle>();
        ToggleSwitchText = ToggleSwitch.transform.FindChild("XroY").GetComponent<Text>();
        Transform DefaultDrop = Check.FindChild("DefaultDropSpawn");
        // Child order sets the index: the first child of each spawn group becomes index 0 of that
        // group's spawn arrays in ToggleBoxLoad and ToggleBoxSave.
        for (int i = 0, Count = DefaultDrop.childCount; i < Count; i++)
        {
            List_Toggle_Default.Add(DefaultDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform FoodDrop = Check.FindChild("FoodDropSpawn");
        for (int i = 0, Count = FoodDrop.childCount; i < Count; i++)
        {
            List_Toggle_Food.Add(FoodDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform SpiralDrop = Check.FindChild("SpiralDropSpawn");
        for (int i = 0, Count = SpiralDrop.childCount; i < Count; i++)
        {
            List_Toggle_Spiral.Add(SpiralDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform DonutDrop = Check.FindChild("DonutDropSpawn");
        for (int i = 0, Count = DonutDrop.childCount; i < Count; i++)
        {
            List_Toggle_Donut.Add(DonutDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform TimeBombDrop = Check.FindChild("TimeBombDropSpawn");
        for (int i = 0, Count = TimeBombDrop.childCount; i < Count; i++)
        {
            List_Toggle_TimeBomb.Add(TimeBombDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform MysteryDrop = Check.FindChild("MysterytDropSpawn");
        for (int i = 0, Count = MysteryDrop.childCount; i < Count; i++)
        {
            List_Toggle_Mystery.Add(MysteryDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform ChameleonDrop = Check.FindChild("ChameleonDropSpawn");
        for (int i = 0, Count = ChameleonDrop.childCount; i < Count; i++)
        {
            List_Toggle_Chameleon.Add(ChameleonDrop.GetChild(i).GetComponent<Toggle>());
        }
        Transform KeyDrop = Check.FindChild("KeyDropSpawn");
        for (int i = 0, Count = KeyDrop.childCount; i < Count; i++)
        {
            List_Toggle_Key.Add(KeyDrop.GetChild(i).GetComponent<Toggle>());
        }
    }

    /// <summary>
    /// CreateCells must run before LoadStage, because loading walks m_ListEBoard by index and
    /// expects all 81 cells to exist.
    /// </summary>
    void Start()
    {
        CreateCells();
        LoadStage();
    }
    public void YellowPoint()
    {
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftControl))
        {
            isControl = true;
        }
        else
        {
            isControl = false;
        }

        // ToggleOn still holds the old axis here, so ToggleBoxSave writes the toggles into the
        // arrays they were showing; only then does ToggleOn flip and ToggleBoxLoad refill the
        // toggles from the other axis. Swapping these steps would copy one axis's toggle states
        // into the other's arrays.
        if (ToggleSwitch.isOn != ToggleOn)
        {
            ToggleBoxSave();
            ToggleOn = ToggleSwitch.isOn;
            ToggleBoxLoad();
            // The label changes only on a flip, so until the first flip it keeps whatever text the
            // scene gives it.
            if (ToggleOn)
            {
                ToggleSwitchText.text = "X";
            }
            else
            {
                ToggleSwitchText.text = "Y";
            }
        }

    }
    void CreateCells()
    {
        m_ListEBoard.Clear();
        // Row-major order: i is the row and j the column, so a cell's list index is i * 9 + j.
        // Index 10 gives i = 1, j = 1, placed at (80, -80); rows run downward.
        for (int i = 0; i < 9; ++i)
        {
            for (int j = 0; j < 9; ++j)
            {
                GameObject Cell = GameObject.Instantiate(EBoard_Prefab);
                Cell.transform.parent = EditorField;
                Cell.transform.localPosition = new Vector2(j * CellWidth, -i * CellHight);
                Cell.transform.localScale = Vector3.one;
                EBoard eboard = Cell.GetComponent<EBoard>();
                // Init takes the column first, then the row.
                eboard.Init(j, i);
                m_ListEBoard.Add(eboard);
            }
        }
    }
    public EBoard GetEBoard(int index)
    {
        // Valid indexes are 0 to 80; anything else returns null rather than throwing.
        if (index < 0 || index >= 9 * 9)
        {
            return null;
        }
        return m_ListEBoard[index];
    }
    public void SelectDataSet()
    {
    }
    public void LoadStage()
    {
        // Replaces CSD with the stage picked by m_Stage and m_Set; every later step in this method
        // reads this object.
        CSD = DataManager.LoadStage(m_Stage, m_Set);
        foreach (EBoard item in m_ListEBoard)
        {
            // Every cell is reset before any is filled, so nothing from the previously shown stage
            // carries over.
            item.Reset();
        }
        int Index = 0;
        foreach (EBoard item in m_ListEBoard)
        {
            // A stage with no drop directions gets 81 single-entry arrays, each set to U. The else
            // branch runs at most once, on cell 0, because after it the list is no longer empty.
            if (CSD.DropDirs.Count != 0)
            {
                item.IninDropDir(CSD.DropDirs[Index]);
            }
            else
            {
                for (int i = 0; i < 9 * 9; i++)
                {
                    CSD.DropDirs.Add(new DROP_DIR[1]);
                    CSD.DropDirs[i][0] = DROP_DIR.U;
                }
                item.IninDropDir(CSD.DropDirs[Index]);
            }

            // A cell can hold several panel layers. For each one, the switch first copies the
            // extra data a few panel types carry, then SetPanel places that layer's component.
            // ConveyerBelt panels keep their settings as JSON in addData.
            foreach (var item2 in CSD.panels[Index].listinfo)
            {
                switch (item2.paneltype)
                {
                    case PanelType.Stele:
                        item.PanelB_Value = item2.value;
                        break;
                    case PanelType.ConveyerBelt:
                        item.m_ConveyerBeltInfo = JsonFx.Json.JsonReader.Deserialize<ConveyerBeltInfo>(item2.addData);
                        break;
                    case PanelType.Warp_In: case PanelType.Warp_Out:
                        {
                            item.PanelT_Value = item2.value;
                            break;
                        }
                    default:
                        break;
                }
                item.SetPanel(CompManager.GetPanelComp(item2.paneltype, item2.defence), false);
            }
            // The item and its image are cleared before SetItem, so the cell shows only the item
            // loaded for it.
            item.Item_Comp = null;
            item.Item_Img.enabled = false;
            item.SetItem(CompManager.GetItemComp(CSD.items[Index], CSD.colors[Index]), false);
            // The marker image is hidden for every cell first, so only indexes listed in focus end
            // up with the Focus marker.
            item.Etc_Img.enabled = false;
            if (CSD.focus.Contains(Index))
            {
                item.SetEtc(CompManager.GetEtcComp(EtcType.Focus));
            }
            Index += 1;
        }
        // Y spawn arrays may be null after loading and must be filled before ToggleBoxLoad, which
        // reads them whenever the switch shows Y. TextInfoUpdate comes last so the counts reflect
        // the cells just loaded.
        BlankSpawnLinesY();
        ToggleBoxLoad();
        TextInfoUpdate();
    }
    public void SaveStage()
    {
        // Copies the toggles into whichever axis they show; without this, edits made since the
        // last switch flip would be left out of the save.
        ToggleBoxSave();

        CSD.isUseGravity = false;

        // Gravity counts as used if any direction in any cell is non-zero. The break leaves only
        // the inner loop; the outer loop keeps scanning, which changes nothing once the flag is
        // true.
        for (int i = 0; i < CSD.DropDirs.Count; i++)
        {
            for (int j = 0; j < CSD.DropDirs[i].Length; j++)
            {
                if (0 != CSD.DropDirs[i][j])
                {
                    CSD.isUseGravity = true;
                    break;
                }
            }
        }
        // Without gravity, every direction is rewritten to U and all Y spawn arrays are saved as
        // null; the editor then goes on with blank ones.
        if (!CSD.isUseGravity)
        {
            for (int i = 0; i < CSD.DropDirs.Count; i++)
            {
                for (int j = 0; j < CSD.DropDirs[i].Length; j++)
                {
                    CSD.DropDirs[i][j] = DROP_DIR.U;
                }
            }
            CSD.defaultSpawnLineY = null;
            CSD.foodSpawnLineY = null;
            CSD.SpiralSpawnLineY = null;
            CSD.DonutSpawnLineY = null;
            CSD.TimeBombSpawnLineY = null;
            CSD.MysterySpawnLineY = null;
            CSD.ChameleonSpawnLineY = null;
            CSD.KeySpawnLineY = null;
        }

        DataManager.SaveStage(m_Stage, CSD, m_Set);
        BlankSpawnLinesY();
    }
    /// <summary>
    /// A stage saved without gravity has no Y spawn arrays; blank ones take their place, so the
    /// toggles can still show and edit the Y axis.
    /// </summary>
    void BlankSpawnLinesY()
    {
        CSD.defaultSpawnLineY = CSD.defaultSpawnLineY ?? new bool[9];
        CSD.foodSpawnLineY = CSD.foodSpawnLineY ?? new bool[9];
        CSD.SpiralSpawnLineY = CSD.SpiralSpawnLineY ?? new bool[9];
        CSD.DonutSpawnLineY = CSD.DonutSpawnLineY ?? new bool[9];
        CSD.TimeBombSpawnLineY = CSD.TimeBombSpawnLineY ?? new bool[9];
        CSD.MysterySpawnLineY = CSD.MysterySpawnLineY ?? new bool[9];
        CSD.ChameleonSpawnLineY = CSD.ChameleonSpawnLineY ?? new bool[9];
        CSD.KeySpawnLineY = CSD.KeySpawnLineY ?? new bool[9];
    }
    /// <summary>
    /// Loop bounds come from the X arrays for both axes, so each toggle list and each Y array must
    /// be at least as long as the matching X array.
    /// </summary>
    void ToggleBoxLoad()
    {
        for (int i = 0; i < CSD.defaultSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Default[i].isOn = CSD.defaultSpawnLine[i];
            else
                List_Toggle_Default[i].isOn = CSD.defaultSpawnLineY[i];
        }
        for (int i = 0; i < CSD.foodSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Food[i].isOn = CSD.foodSpawnLine[i];
            else
                List_Toggle_Food[i].isOn = CSD.foodSpawnLineY[i];
        }
        for (int i = 0; i < CSD.SpiralSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Spiral[i].isOn = CSD.SpiralSpawnLine[i];
            else
                List_Toggle_Spiral[i].isOn = CSD.SpiralSpawnLineY[i];
        }
        for (int i = 0; i < CSD.DonutSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Donut[i].isOn = CSD.DonutSpawnLine[i];
            else
                List_Toggle_Donut[i].isOn = CSD.DonutSpawnLineY[i];
        }
        for (int i = 0; i < CSD.TimeBombSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_TimeBomb[i].isOn = CSD.TimeBombSpawnLine[i];
            else
                List_Toggle_TimeBomb[i].isOn = CSD.TimeBombSpawnLineY[i];
        }
        for (int i = 0; i < CSD.MysterySpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Mystery[i].isOn = CSD.MysterySpawnLine[i];
            else
                List_Toggle_Mystery[i].isOn = CSD.MysterySpawnLineY[i];
        }
        for (int i = 0; i < CSD.ChameleonSpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Chameleon[i].isOn = CSD.ChameleonSpawnLine[i];
            else
                List_Toggle_Chameleon[i].isOn = CSD.ChameleonSpawnLineY[i];
        }
        for (int i = 0; i < CSD.KeySpawnLine.Length; i++)
        {
            if (ToggleOn)
                List_Toggle_Key[i].isOn = CSD.KeySpawnLine[i];
            else
                List_Toggle_Key[i].isOn = CSD.KeySpawnLineY[i];
        }
    }
    /// <summary>
    /// Writes each toggle's isOn into the array of the axis ToggleOn names, so callers must run it
    /// before ToggleOn changes. Bounds come from the toggle lists, so each target array needs at
    /// least that many entries.
    /// </summary>
    void ToggleBoxSave()
    {
        for (int i = 0, Count = List_Toggle_Default.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Default[i].isOn)
                {
                    CSD.defaultSpawnLine[i] = true;
                }
                else
                {
                    CSD.defaultSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Default[i].isOn)
                {
                    CSD.defaultSpawnLineY[i] = true;
                }
                else
                {
                    CSD.defaultSpawnLineY[i] = false;
                }
            }
        }

        for (int i = 0, Count = List_Toggle_Food.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Food[i].isOn)
                {
                    CSD.foodSpawnLine[i] = true;
                }
                else
                {
                    CSD.foodSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Food[i].isOn)
                {
                    CSD.foodSpawnLineY[i] = true;
                }
                else
                {
                    CSD.foodSpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_Spiral.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Spiral[i].isOn)
                {
                    CSD.SpiralSpawnLine[i] = true;
                }
                else
                {
                    CSD.SpiralSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Spiral[i].isOn)
                {
                    CSD.SpiralSpawnLineY[i] = true;
                }
                else
                {
                    CSD.SpiralSpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_Donut.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Donut[i].isOn)
                {
                    CSD.DonutSpawnLine[i] = true;
                }
                else
                {
                    CSD.DonutSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Donut[i].isOn)
                {
                    CSD.DonutSpawnLineY[i] = true;
                }
                else
                {
                    CSD.DonutSpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_TimeBomb.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_TimeBomb[i].isOn)
                {
                    CSD.TimeBombSpawnLine[i] = true;
                }
                else
                {
                    CSD.TimeBombSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_TimeBomb[i].isOn)
                {
                    CSD.TimeBombSpawnLineY[i] = true;
                }
                else
                {
                    CSD.TimeBombSpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_Mystery.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Mystery[i].isOn)
                {
                    CSD.MysterySpawnLine[i] = true;
                }
                else
                {
                    CSD.MysterySpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Mystery[i].isOn)
                {
                    CSD.MysterySpawnLineY[i] = true;
                }
                else
                {
                    CSD.MysterySpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_Chameleon.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Chameleon[i].isOn)
                {
                    CSD.ChameleonSpawnLine[i] = true;
                }
                else
                {
                    CSD.ChameleonSpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Chameleon[i].isOn)
                {
                    CSD.ChameleonSpawnLineY[i] = true;
                }
                else
                {
                    CSD.ChameleonSpawnLineY[i] = false;
                }
            }
        }
        for (int i = 0, Count = List_Toggle_Key.Count; i < Count; i++)
        {
            if (ToggleOn)
            {
                if (List_Toggle_Key[i].isOn)
                {
                    CSD.KeySpawnLine[i] = true;
                }
                else
                {
                    CSD.KeySpawnLine[i] = false;
                }
            }
            else
            {
                if (List_Toggle_Key[i].isOn)
                {
                    CSD.KeySpawnLineY[i] = true;
                }
                else
                {
                    CSD.KeySpawnLineY[i] = false;
                }
            }
        }
    }
    /// <summary>
    /// Saves a default stage over the current stage number and set without loading it, so the grid
    /// keeps showing the old CSD until LoadStage runs.
    /// </summary>
    public void NewStage()
    {
        Stage NewStage = new Stage();
        // Each cell gets one Default_Full panel layer with defence -1, a Normal item and a random
        // color. Only the default, food, spiral, donut and time bomb spawn lines and appearColor
        // are set to true; the Mystery, Chameleon and Key lines, the Y arrays and the drop
        // directions keep what the Stage constructor gives.
        for (int i = 0; i < NewStage.panels.Length; i++)
        {
            PanelData newPanelData = new PanelData();
            newPanelData.paneltype = PanelType.Default_Full;
            newPanelData.defence = -1;
            NewStage.panels[i].listinfo.Add(newPanelData);
        }
        for (int i = 0; i < NewStage.items.Length; i++)
        {
            NewStage.items[i] = ItemType.Normal;
        }
        for (int i = 0; i < NewStage.colors.Length; i++)
        {
            NewStage.colors[i] = ColorType.Rnd;
        }

        for (int i = 0; i < NewStage.defaultSpawnLine.Length; i++)
        {
            NewStage.defaultSpawnLine[i] = true;
        }
        for (int i = 0; i < NewStage.foodSpawnLine.Length; i++)
        {
            NewStage.foodSpawnLine[i] = true;
        }
        for (int i = 0; i < NewStage.SpiralSpawnLine.Length; i++)
        {
            NewStage.SpiralSpawnLine[i] = true;
        }
        for (int i = 0; i < NewStage.DonutSpawnLine.Length; i++)
        {
            NewStage.DonutSpawnLine[i] = true;
        }
        for (int i = 0; i < NewStage.TimeBombSpawnLine.Length; i++)
        {
            NewStage.TimeBombSpawnLine[i] = true;
        }
        for (int i = 0; i < NewStage.appearColor.Length; i++)
        {
            NewStage.appearColor[i] = true;
        }
        // The saved stage gets an empty mission list.
        NewStage.missionInfo = new List<MissionInfo>();
        DataManager.SaveStage(m_Stage, NewStage, m_Set);
    }
    /// <summary>
    /// Saving first lets the play scene read the stage as edited; the keys tell it which stage of
    /// which set. The scene name must match a scene in the build settings.
    /// </summary>
    public void PlayGame()
    {
        SaveStage();
        PlayerPrefs.SetInt(SaveStageKey, m_Stage);
        PlayerPrefs.SetInt(DataSetKey, m_Set);
        Destory_Scene();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Threematch");
    }
    public void Destory_Scene()
    {
        CompManager.Destory_Comp();
    }

    /// <summary>
    /// idxType is a TOGGLE_TYPE value whose name is also the child's name: 1 gives FOOD and the
    /// path CheckGroups/AllCheckGroups/FOOD. That toggle's state is copied to every toggle in the
    /// matching group. The switch leaves toggleList empty for a value with no case.
    /// </summary>
    public void clickAllCheckToggle(int idxType)
    {
        Toggle allCheckToggle = transform.FindChild("CheckGroups/AllCheckGroups/" + ((TOGGLE_TYPE)idxType).ToString()).
            GetComponent<Toggle>();

        List<Toggle> toggleList = new List<Toggle>();
        switch ((TOGGLE_TYPE)idxType)
        {
            case TOGGLE_TYPE.DEFAULT:
                toggleList = List_Toggle_Default;
                break;
            case TOGGLE_TYPE.FOOD:
                toggleList = List_Toggle_Food;
                break;
            case TOGGLE_TYPE.SPIRAL:
                toggleList = List_Toggle_Spiral;
                break;
            case TOGGLE_TYPE.DONUT:
                toggleList = List_Toggle_Donut;
                break;
            case TOGGLE_TYPE.TIMEBOMB:
                toggleList = List_Toggle_TimeBomb;
                break;
            case TOGGLE_TYPE.MYSTERY:
                toggleList = List_Toggle_Mystery;
                break;
            case TOGGLE_TYPE.CHAMELEON:
                toggleList = List_Toggle_Chameleon;
                break;
            case TOGGLE_TYPE.KEY:
                toggleList = List_Toggle_Key;
                break;
            default:
                break;
        }
        foreach (Toggle item in toggleList)
        {
            // Only the toggles change here; CSD picks up the new states the next time
            // ToggleBoxSave runs.
            item.isOn = allCheckToggle.isOn;
        }
    }
    public void TextInfoInit()
    {
        Dic_TextInfo_Item.Clear();
        Dic_TextInfo_Panel.Clear();
    }

    /// <summary>
    /// Adjusts the count for one item type; Normal is never counted. A count that falls to zero or
    /// below is removed: a count of 1 plus -1 gives 0 and the key goes. A zero or negative Plus for
    /// a type with no entry is ignored.
    /// </summary>
    public void SetTextInfo(ItemType type, int Plus)
    {
        if (type == ItemType.Normal)
        {
            return;
        }
        if (Dic_TextInfo_Item.ContainsKey(type))
        {
            Dic_TextInfo_Item[type] += Plus;

            if (Dic_TextInfo_Item[type] <= 0)
            {
                Dic_TextInfo_Item.Remove(type);
            }
        }
        else if (Plus > 0)
        {
            Dic_TextInfo_Item[type] = Plus;
        }
    }

    /// <summary>
    /// Same rules as the item overload, with Default_Full as the type that is never counted.
    /// </summary>
    public void SetTextInfo(PanelType type, int Plus)
    {
        if (type == PanelType.Default_Full)
        {
            return;
        }
        if (Dic_TextInfo_Panel.ContainsKey(type))
        {
            Dic_TextInfo_Panel[type] += Plus;

            if (Dic_TextInfo_Panel[type] <= 0)
            {
                Dic_TextInfo_Panel.Remove(type);
            }
        }
        else if (Plus > 0)
        {
            Dic_TextInfo_Panel[type] = Plus;
        }
    }

    /// <summary>
    /// Rebuilds the counts from scratch on each call: every cell adds one for a non-null item and
    /// one for each non-null component among its five panel layers, and then the text is redrawn.
    /// </summary>
    public void TextInfoUpdate()
    {
        TextInfoInit();
        for (int i = 0; i < Instance.m_ListEBoard.Count; i++)
        {
            if (Instance.m_ListEBoard[i].Item_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].Item_Comp.m_ItemType, 1);
            }
            if (Instance.m_ListEBoard[i].PanelB_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].PanelB_Comp.m_PanelType, 1);
            }
            if (Instance.m_ListEBoard[i].PanelF_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].PanelF_Comp.m_PanelType, 1);
            }
            if (Instance.m_ListEBoard[i].PanelUn_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].PanelUn_Comp.m_PanelType, 1);
            }
            if (Instance.m_ListEBoard[i].PanelUp_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].PanelUp_Comp.m_PanelType, 1);
            }
            if (Instance.m_ListEBoard[i].PanelT_Comp != null)
            {
                SetTextInfo(Instance.m_ListEBoard[i].PanelT_Comp.m_PanelType, 1);
            }
        }
        DrawTextInfo();
    }

    public void DrawTextInfo()
    {
        // Each entry becomes two lines, the type name and then its count inside yellow color tags,
        // which Unity shows as color only when rich text is on for the Text component. Items are
        // written before panels.
        Instance.TextInfo.text = string.Empty;

        foreach (KeyValuePair<ItemType, int> item in Dic_TextInfo_Item)
        {
            Instance.TextInfo.text += item.Key.ToString() + System.Environment.NewLine
                + "<color=yellow>" + item.Value + "</color>" + System.Environment.NewLine;
        }
        foreach (KeyValuePair<PanelType, int> item in Dic_TextInfo_Panel)
        {
            Instance.TextInfo.text += item.Key.ToString() + System.Environment.NewLine
                + "<color=yellow>" + item.Value + "</color>" + System.Environment.NewLine;
        }

    }
}
