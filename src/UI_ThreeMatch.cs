using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI root of GAMESTATE.ThreeMatch (also shown inside UI_PVP): the stage, moves, score and goals of
/// the match, the three booster slots (Hammer, Bomb, Lightning = CashItem 0..2) with their counts and
/// covers, and the pause button.
/// </summary>
public class UI_ThreeMatch : UI_Base
{
    public static UI_ThreeMatch Instance;

    public UILabel StageLabel;
    public UILabel MoveLabel;
    public UILabel ScoreLabel;

    public GameObject PF_GoalItem;
    public Transform GoalRoot;
    /// <summary>
    /// Spacing of the goal icons in the goal row.
    /// </summary>
    public float GoalSpace = 90f;

    /// <summary>
    /// The covers over the booster slots that are still locked (SPP ItemCovers{i}).
    /// </summary>
    public List<GameObject> CashItemCovers = new List<GameObject>();
    public List<UILabel> CashItemCount = new List<UILabel>();

    public List<TutorialTarget> List_Tutorial_Target = new List<TutorialTarget>();
    /// <summary>
    /// A flying goal sprite (UI_PVP flies burst items with it).
    /// </summary>
    public GameObject PF_GetMissionItem;
    public GameObject PF_ScoreText;

    List<GoalItem> m_ListGoal = new List<GoalItem>();

    void Awake()
    {
        Instance = this;
        for (int i = CashItemCovers.Count; i < 3; i++)
        {
            CashItemCovers.Add(NewChild("CashItemCover" + i));
        }
        for (int i = CashItemCount.Count; i < 3; i++)
        {
            CashItemCount.Add(NewChild("CashItemCount" + i).AddComponent<UILabel>());
        }
        if (PF_GetMissionItem == null)
        {
            PF_GetMissionItem = NewChild("PF_GetMissionItem");
            PF_GetMissionItem.SetActive(false);
        }
        if (PF_GetMissionItem.GetComponent<UISprite>() == null)
        {
            PF_GetMissionItem.AddComponent<UISprite>();
        }
    }

    GameObject NewChild(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        return go;
    }

    public override void StartUI()
    {
        Instance = this;
        for (int i = 0; i < 3; i++)
        {
            CashItemUpdate(i);
        }
        // Played from the stage editor (J41): the stage being edited, once (no stage started yet;
        // m_CSD is never null in a scene, which serializes it).
        if (GameManager.Instance.isPlayFromEditor && MatchManager.Instance.m_StageIndex == 0)
        {
            StageItemManager.Instance.nowplaystage = PlayerPrefs.GetInt(EditorManager.SaveStageKey, 1) - 1;
            GameManager.Instance.GameStart(PlayerPrefs.GetInt(EditorManager.SaveStageKey, 1));
        }
    }

    public override void EndUI()
    {
        if (MatchManager.Instance != null)
        {
            MatchManager.Instance.EndGame();
        }
    }

    /// <summary>
    /// Shows a new match: its stage number, moves, a zero score and one goal icon per mission.
    /// </summary>
    public void GameInfoSetting(int stage, List<MissionInfo> missions, int move)
    {
        StageLabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(39) + " " + stage;
        MoveUpdate(move);
        ScoreUpdate(0);

        foreach (GoalItem goal in m_ListGoal)
        {
            Destroy(goal.gameObject);
        }
        m_ListGoal.Clear();
        for (int i = 0; i < missions.Count; i++)
        {
            GoalItem goal = CreateGoalItem(i);
            goal.m_LocalPos = new Vector3((i - (missions.Count - 1) * 0.5f) * GoalSpace, 0, 0);
            goal.SetInfo(missions[i], i);
            m_ListGoal.Add(goal);
        }
    }

    /// <summary>
    /// A goal icon from PF_GoalItem, with the sprite, label and check it needs added if missing.
    /// </summary>
    GoalItem CreateGoalItem(int index)
    {
        GameObject go = PF_GoalItem != null ? (GameObject)Instantiate(PF_GoalItem, GoalRoot) : new GameObject();
        go.transform.SetParent(GoalRoot, false);
        go.name = "Goal" + index;
        go.SetActive(true);
        GoalItem goal = go.GetComponent<GoalItem>();
        if (goal == null)
        {
            goal = go.AddComponent<GoalItem>();
        }
        if (goal.m_Sprite == null)
        {
            goal.m_Sprite = NewPart(go, "Sprite").AddComponent<UISprite>();
        }
        if (goal.m_Label == null)
        {
            goal.m_Label = NewPart(go, "Count").AddComponent<UILabel>();
        }
        if (goal.m_Check == null)
        {
            goal.m_Check = NewPart(go, "Check").AddComponent<UISprite>();
        }
        return goal;
    }

    static GameObject NewPart(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public void MoveUpdate(int move)
    {
        MoveLabel.text = move.ToString();
    }

    public void ScoreUpdate(int score)
    {
        ScoreLabel.text = score.ToString("N0");
    }

    public void GoalUpdate(int index, int count)
    {
        if (index < m_ListGoal.Count)
        {
            m_ListGoal[index].SetLabel(count, false);
        }
    }

    /// <summary>
    /// A score popping up at position for a moment: a board position (match camera) in a stage, a
    /// UI position in PVP.
    /// </summary>
    public void ScoreText(int score, Vector3 position, ColorType type, bool isPVP)
    {
        if (PF_ScoreText == null || !gameObject.activeInHierarchy)
        {
            return;
        }
        GameObject go = ObjectPool.Instance.GetObject(PF_ScoreText, transform);
        go.name = "ScoreText_" + type;
        UILabel label = go.GetComponent<UILabel>();
        if (label == null)
        {
            label = go.AddComponent<UILabel>();
        }
        label.text = score.ToString();
        if (!isPVP)
        {
            position = GameManager.Instance.UICamera.ScreenToWorldPoint(GameManager.Instance.MatchCamera.WorldToScreenPoint(position));
        }
        go.transform.position = position;
        StartCoroutine(Co_ScoreText(go));
    }

    IEnumerator Co_ScoreText(GameObject go)
    {
        yield return new WaitForSeconds(0.6f);
        ObjectPool.Instance.Restore(go);
    }

    bool isCovered(int index)
    {
        return SecurityPlayerPrefs.GetBool("ItemCovers" + index, true);
    }

    /// <summary>
    /// Shows booster slot itemNum: its count, or its cover while it is locked.
    /// </summary>
    public void CashItemUpdate(int itemNum)
    {
        List<int> counts = GameManager.Instance.m_GameData.MyItemCnt;
        CashItemCount[itemNum].text = itemNum < counts.Count ? counts[itemNum].ToString() : "0";
        CashItemCovers[itemNum].SetActive(isCovered(itemNum));
    }

    /// <summary>
    /// The tutorial unlocks booster slot index: its cover comes off.
    /// </summary>
    public void TutorialCashItemInit(int index)
    {
        CashItemCovers[index].SetActive(false);
        CashItemUpdate(index);
    }

    /// <summary>
    /// Booster button i (Hammer, Bomb, Lightning): selects it for the next tapped cell, or with none
    /// left opens the booster shop (popup 15). A locked slot does nothing.
    /// </summary>
    public void OnClickCashItem(int index)
    {
        if (isCovered(index))
        {
            return;
        }
        Singleton<SoundManager>.Instance.PlayEffect("button_click");
        if (GameManager.Instance.m_GameData.MyItemCnt[index] <= 0)
        {
            if (MatchManager.Instance.m_MatchState == MatchState.Playing && Popup_Manager.INSTANCE.popup_stack.Count == 0)
            {
                ItemBuyPop.BuyItem = (CashItem)index;
                Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ItemBuy;
                Popup_Manager.INSTANCE.Popup_Push();
            }
            return;
        }
        MatchManager.Instance.SelectCashItem((CashItem)index);
    }

    public void OnClickPause()
    {
        if (MatchManager.Instance.m_MatchState == MatchState.Playing && MatchManager.Instance.m_StepType == StepType.Wait
            && Popup_Manager.INSTANCE.popup_stack.Count == 0)
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.pausepop;
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }
}
