using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jewel.Net;

/// <summary>
/// The stage game. StartGame builds the 9×9 field of a stage under GameField; a drag on a cell swaps
/// its item with the neighbour when that makes a line of three or more. Lines burst into
/// GameScore and the goals; a line of 4 leaves Line_X (a row of 4) or Line_Y (a column of 4), of 5
/// a Rainbow, crossing lines (L, T, +) a Bomb or, from six items up, a Line_C, and a line with a
/// 2×2 square of its colour attached a Butterfly. Items fall, new ones drop in from the spawn line
/// and the cascade runs until the board rests; a board without a move is reshuffled. The stage
/// ends cleared when the goals are met (the moves left become line items in a bonus time) or failed
/// when the moves run out.
/// </summary>
public class MatchManager : MonoBehaviour
{
    static MatchManager instance;

    public static MatchManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MatchManager)) as MatchManager;
            }
            return instance;
        }
    }

    /// <summary>
    /// Fires when a swap is applied (it made a match and spent a move).
    /// </summary>
    public static event Action SwitchingApply;

    public const int Width = 9;
    public const int Height = 9;
    /// <summary>
    /// Cell size in world units: cell (x, y) sits at (x, -y) × CellSize from GameField.
    /// </summary>
    public const float CellSize = 0.72f;

    const float ReadyTime = 0.5f;
    const float SwitchTime = 0.15f;
    const float BurstTime = 0.2f;
    const float FallTime = 0.2f;
    const float ShuffleTime = 0.3f;
    /// <summary>
    /// Score of one burst item, times the cascade wave it bursts in.
    /// </summary>
    const int BurstScore = 20;

    public GameObject GameField;
    public GameObject PF_Board;
    public GameObject PF_Item;

    public int m_StageIndex;
    public Stage m_CSD;
    public int GameScore;
    public List<Board> m_ListBoard = new List<Board>();
    public List<ColorType> m_AppearColor = new List<ColorType>();
    public MatchState m_MatchState = MatchState.GameFail;
    public StepType m_StepType = StepType.None;
    public TouchState m_TouchState = TouchState.Default;
    /// <summary>
    /// The booster a tap on a cell will use while m_TouchState is CashItemUse.
    /// </summary>
    public CashItem m_SelectCashItem = CashItem.None;

    /// <summary>
    /// Fully empty rows at the top and bottom, and fully empty columns and rows in all.
    /// </summary>
    public int TopEmptyCnt;
    public int BottomEmptyCnt;
    public int EmptyXCount;
    public int EmptyYCount;

    int m_FailCnt;
    int m_ClearRemainMove;
    int[] m_CashItemUseCnt = new int[3];
    /// <summary>
    /// True while a swap, blast, shuffle or the clear runs on the board.
    /// </summary>
    bool m_IsBusy;
    /// <summary>
    /// True while the PVP ghost's move runs: it takes cells for the opponent and sends no PVP feed.
    /// </summary>
    bool m_IsAutoMove;
    bool m_IsPVPEventSet;

    class MatchGroup
    {
        public List<Board> Boards = new List<Board>();
        public List<List<Board>> Lines = new List<List<Board>>();
        public bool hasSquare;
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // The board at rest waits for the player's move (Wait); while a tutorial page shows it is
        // only settled (None), which is what the tutorial waits for between pages.
        if (m_MatchState == MatchState.Playing && !m_IsBusy && (m_StepType == StepType.Wait || m_StepType == StepType.None))
        {
            m_StepType = RestStep();
        }
    }

    StepType RestStep()
    {
        return TutorialManager.Instance != null && TutorialManager.Instance.isTutorial ? StepType.None : StepType.Wait;
    }

    bool isPVP
    {
        get { return PVP_Manager.Instance.isPlayingPVP; }
    }

    bool isOccupation
    {
        get { return isPVP && PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.Occupation; }
    }

    #region Start / End

    /// <summary>
    /// Loads the stage and builds its board; play starts after a short ready time.
    /// </summary>
    public void StartGame(int stage)
    {
        EndGame();

        int set = GameManager.Instance.isPlayFromEditor ? PlayerPrefs.GetInt(EditorManager.DataSetKey, 0) : 0;
        m_CSD = DataManager.LoadStage(stage, set);
        m_StageIndex = stage;
        if (m_CSD == null)
        {
            Debug.LogError("MatchManager : no stage data " + stage);
            return;
        }

        GameScore = 0;
        m_FailCnt = 0;
        m_CashItemUseCnt = new int[3];
        m_SelectCashItem = CashItem.None;
        m_TouchState = TouchState.Default;
        m_MatchState = MatchState.PrepareGame;
        m_StepType = StepType.ST_Ready;
        Board.isTutorialSeed = false;
        Board.List_Seed.Clear();
        if (TutorialManager.Instance != null)
        {
            TutorialManager.Instance.Tutorial_Stage_Init();
        }

        SetAppearColor();
        CreateBoard();
        MissionManager.Instance.Init(m_CSD);

        if (isPVP)
        {
            PVP_Manager.Instance.OnWaitingEndGame += OnPVPWaitingEndGame;
            PVP_Manager.Instance.OnReleaseGame += OnPVPReleaseGame;
            m_IsPVPEventSet = true;
        }
        else
        {
            int playcnt = GameManager.Instance.m_GameData.SSD_TotalPlayCnt_Plus(m_StageIndex);
            GoogleAnalytics_Manager.Instance.LogEvent_Play(m_StageIndex, playcnt);
        }

        if (UI_ThreeMatch.Instance != null)
        {
            UI_ThreeMatch.Instance.GameInfoSetting(m_StageIndex, MissionManager.Instance.m_ListMission, MissionManager.Instance.m_MoveCnt);
        }

        // The floating reward box rolls again for each stage played (not within its cool time).
        RewardBox rewardBox = FindObjectOfType(typeof(RewardBox)) as RewardBox;
        if (rewardBox != null)
        {
            rewardBox.ReStart();
        }

        StartCoroutine(Co_StartGame());
    }

    IEnumerator Co_StartGame()
    {
        yield return new WaitForSeconds(ReadyTime);

        bool isTutorial = !isPVP && TutorialManager.Instance != null && TutorialManager.Instance.Tutorial_Start(m_StageIndex);

        // From stage 18 the "AD present" box is offered before play (skip or bonus items resume it).
        if (!isPVP && !isTutorial && m_StageIndex >= Config.adpresent_minimum_stage
            && !GameManager.Instance.m_GameData.AdsFreeChk && ADManager.Instance.isADReady(ADManager.ADType.Interstitial))
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ADPresent;
            Popup_Manager.INSTANCE.Popup_Push();
            yield break;
        }

        SetMatchState(MatchState.Playing);
    }

    /// <summary>
    /// Stops the match and clears the board; the stage, score and result stay readable.
    /// </summary>
    public void EndGame()
    {
        StopAllCoroutines();
        if (m_IsPVPEventSet)
        {
            PVP_Manager.Instance.OnWaitingEndGame -= OnPVPWaitingEndGame;
            PVP_Manager.Instance.OnReleaseGame -= OnPVPReleaseGame;
            m_IsPVPEventSet = false;
        }
        if (TutorialManager.Instance != null)
        {
            TutorialManager.Instance.Tutorial_Init();
        }

        foreach (Board board in m_ListBoard)
        {
            if (board == null)
            {
                continue;
            }
            if (board.m_Item != null)
            {
                board.m_Item.Remove();
            }
            board.gameObject.SetActive(false);
            Destroy(board.gameObject);
        }
        m_ListBoard.Clear();

        m_IsBusy = false;
        m_IsAutoMove = false;
        m_TouchState = TouchState.Default;
        m_SelectCashItem = CashItem.None;
        m_StepType = StepType.None;
        if (m_MatchState != MatchState.GameClear)
        {
            m_MatchState = MatchState.GameFail;
        }
    }

    void OnPVPWaitingEndGame(bool isWaiting)
    {
        if (isWaiting)
        {
            m_MatchState = MatchState.GameClear;
            m_StepType = StepType.Clear;
        }
    }

    void OnPVPReleaseGame()
    {
        if (m_MatchState != MatchState.GameClear)
        {
            m_MatchState = MatchState.GameFail;
        }
    }

    void SetAppearColor()
    {
        m_AppearColor.Clear();
        for (int i = 0; m_CSD.appearColor != null && i < m_CSD.appearColor.Length; i++)
        {
            if (m_CSD.appearColor[i])
            {
                m_AppearColor.Add((ColorType)(i + 1));
            }
        }
        if (m_AppearColor.Count == 0)
        {
            for (int i = (int)ColorType.RED; i <= (int)ColorType.ORANGE; i++)
            {
                m_AppearColor.Add((ColorType)i);
            }
        }
    }

    void CreateBoard()
    {
        for (int y = 0; y < Height; y++)
        {
            for (int x = 0; x < Width; x++)
            {
                GameObject go = NewObject(PF_Board, GameField.transform);
                Board board = go.GetComponent<Board>();
                if (board == null)
                {
                    board = go.AddComponent<Board>();
                }
                board.Init(x, y);
                go.transform.localPosition = new Vector3(x * CellSize, -y * CellSize, 0);
                m_ListBoard.Add(board);

                foreach (PanelData data in m_CSD.panels[y * Width + x].listinfo)
                {
                    if (data.paneltype == PanelType.Jam || data.paneltype == PanelType.EnemyJam)
                    {
                        board.JamPanelCreate(data.defence, data.paneltype == PanelType.EnemyJam, false);
                    }
                    else
                    {
                        board.PanelCreate(data.paneltype, data.defence);
                    }
                }
            }
        }
        CountEmptyLines();

        // Items of a fixed colour first, so that the random ones can avoid lines with them.
        for (int i = 0; i < m_ListBoard.Count; i++)
        {
            Board board = m_ListBoard[i];
            if (board.isPlayable && m_CSD.colors[i] != ColorType.Rnd && m_CSD.colors[i] != ColorType.None)
            {
                board.GenItem(m_CSD.items[i], m_CSD.colors[i], 0, false, false, true);
            }
        }
        for (int i = 0; i < m_ListBoard.Count; i++)
        {
            Board board = m_ListBoard[i];
            if (board.isPlayable && board.m_Item == null)
            {
                board.GenItem(m_CSD.items[i], ColorType.Rnd, 0, false, false, true);
            }
        }
        if (GetPossibleMatches().Count == 0)
        {
            ShuffleColors();
        }
    }

    void CountEmptyLines()
    {
        EmptyXCount = 0;
        EmptyYCount = 0;
        TopEmptyCnt = 0;
        BottomEmptyCnt = 0;
        bool[] emptyRow = new bool[Height];
        for (int y = 0; y < Height; y++)
        {
            emptyRow[y] = true;
            for (int x = 0; x < Width; x++)
            {
                emptyRow[y] &= !GetBoard(x, y).isPlayable;
            }
            if (emptyRow[y])
            {
                EmptyYCount++;
            }
        }
        for (int x = 0; x < Width; x++)
        {
            bool empty = true;
            for (int y = 0; y < Height; y++)
            {
                empty &= !GetBoard(x, y).isPlayable;
            }
            if (empty)
            {
                EmptyXCount++;
            }
        }
        while (TopEmptyCnt < Height && emptyRow[TopEmptyCnt])
        {
            TopEmptyCnt++;
        }
        while (BottomEmptyCnt < Height - TopEmptyCnt && emptyRow[Height - 1 - BottomEmptyCnt])
        {
            BottomEmptyCnt++;
        }
    }

    /// <summary>
    /// A copy of prefab under parent, active, with what the copy is missing added by the caller.
    /// </summary>
    GameObject NewObject(GameObject prefab, Transform parent)
    {
        GameObject go = prefab != null ? (GameObject)Instantiate(prefab, parent) : new GameObject();
        go.transform.SetParent(parent, false);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    public Item CreateItem()
    {
        GameObject go = NewObject(PF_Item, GameField.transform);
        Item item = go.GetComponent<Item>();
        if (item == null)
        {
            item = go.AddComponent<Item>();
        }
        return item;
    }

    /// <summary>
    /// A colour for a new item on board: the tutorial seed for a drop while it lasts, else one of
    /// the appear colours (at the start one that makes no line of three with its neighbours).
    /// </summary>
    public ColorType GetGenColor(Board board, bool isDrop, bool isStart)
    {
        if (isDrop && Board.isTutorialSeed)
        {
            if (Board.List_Seed.Count > 0)
            {
                ColorType seed = Board.List_Seed[0];
                Board.List_Seed.RemoveAt(0);
                Board.isTutorialSeed = Board.List_Seed.Count > 0;
                return seed;
            }
            Board.isTutorialSeed = false;
        }
        if (isStart)
        {
            int start = UnityEngine.Random.Range(0, m_AppearColor.Count);
            for (int i = 0; i < m_AppearColor.Count; i++)
            {
                ColorType color = m_AppearColor[(start + i) % m_AppearColor.Count];
                if (!MakesLine(board, color))
                {
                    return color;
                }
            }
        }
        return m_AppearColor[UnityEngine.Random.Range(0, m_AppearColor.Count)];
    }

    bool MakesLine(Board board, ColorType color)
    {
        int h = 1 + SameColorCount(board, color, 1, 0) + SameColorCount(board, color, -1, 0);
        int v = 1 + SameColorCount(board, color, 0, 1) + SameColorCount(board, color, 0, -1);
        return h >= 3 || v >= 3;
    }

    int SameColorCount(Board board, ColorType color, int dx, int dy)
    {
        int count = 0;
        for (int x = board.X + dx, y = board.Y + dy; ColorAt(x, y) == color; x += dx, y += dy)
        {
            count++;
        }
        return count;
    }

    #endregion

    #region Access

    public Board GetBoard(int x, int y)
    {
        if (x < 0 || x >= Width || y < 0 || y >= Height || m_ListBoard.Count < Width * Height)
        {
            return null;
        }
        return m_ListBoard[y * Width + x];
    }

    /// <summary>
    /// The boards holding a panel of type T.
    /// </summary>
    public List<Board> GetPanelBoards<T>() where T : Panel
    {
        return m_ListBoard.FindAll(board => board.GetPanel<T>() != null);
    }

    /// <summary>
    /// The matchable colour at (x, y): None for a hole, an empty cell or a Rainbow.
    /// </summary>
    ColorType ColorAt(int x, int y)
    {
        Board board = GetBoard(x, y);
        if (board == null || board.m_Item == null || board.m_Item.m_ItemType == ItemType.Rainbow)
        {
            return ColorType.None;
        }
        return board.m_Item.m_Color;
    }

    public void SetMatchState(MatchState state)
    {
        m_MatchState = state;
        if (state == MatchState.Playing && !m_IsBusy)
        {
            m_StepType = RestStep();
        }
    }

    /// <summary>
    /// Sets the step; Shuffling asked for on a resting board shuffles it.
    /// </summary>
    public void SetStep(StepType step)
    {
        if (step == StepType.Shuffling && !m_IsBusy && m_MatchState == MatchState.Playing)
        {
            StartCoroutine(Co_ShuffleStep());
            return;
        }
        m_StepType = step;
    }

    public void SetTouchState(TouchState state)
    {
        m_TouchState = state;
        if (state != TouchState.CashItemUse)
        {
            m_SelectCashItem = CashItem.None;
        }
    }

    #endregion

    #region Touch

    /// <summary>
    /// The player may act on the board: in play, at rest, no popup open, and in PVP while touch is
    /// allowed (in occupation only on the player's turn).
    /// </summary>
    bool CanTouch()
    {
        if (m_MatchState != MatchState.Playing || m_IsBusy || (m_StepType != StepType.Wait && m_StepType != StepType.None))
        {
            return false;
        }
        if (!GameManager.Instance.m_isTouch || Popup_Manager.INSTANCE.popup_stack.Count > 0)
        {
            return false;
        }
        if (isPVP && (!PVP_Manager.Instance.isAllowTouch || (isOccupation && !PVP_Manager.Instance.isMyTurn)))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// During a tutorial page only the cells it marks as touchable can be swapped.
    /// </summary>
    bool isTutorialTouch(Board board)
    {
        TutorialInfo info = TutorialManager.Instance.CurrentInfo;
        if (info == null)
        {
            return false;
        }
        return info.List_MaskBoard.Exists(mask => mask.touch && (int)mask.coordinate.x == board.X && (int)mask.coordinate.y == board.Y);
    }

    public void OnBoardDrag(Board board, Vector2 delta)
    {
        if (!CanTouch() || m_TouchState == TouchState.CashItemUse || m_TouchState == TouchState.FeverUse_Toggle)
        {
            return;
        }
        Board target;
        if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
        {
            target = GetBoard(board.X + (delta.x > 0 ? 1 : -1), board.Y);
        }
        else
        {
            // Up on the screen is the row above.
            target = GetBoard(board.X, board.Y + (delta.y > 0 ? -1 : 1));
        }
        if (target == null || board.m_Item == null || target.m_Item == null)
        {
            return;
        }
        if (TutorialManager.Instance != null && TutorialManager.Instance.isTutorial && !(isTutorialTouch(board) && isTutorialTouch(target)))
        {
            return;
        }
        StartCoroutine(Co_Switching(board, target, false, null));
    }

    public void OnBoardClick(Board board)
    {
        if (!CanTouch() || board.m_Item == null)
        {
            return;
        }
        if (m_TouchState == TouchState.FeverUse_Toggle)
        {
            PVP_Manager.Instance.SelectFeverBoomTarget(board);
        }
        else if (m_TouchState == TouchState.CashItemUse && !isPVP)
        {
            UseCashItem(board);
        }
    }

    /// <summary>
    /// Spends the selected booster (GameData.MyItemCnt, SPP MyItem{i}) on board.
    /// </summary>
    void UseCashItem(Board board)
    {
        CashItem cashItem = m_SelectCashItem;
        int index = (int)cashItem;
        GameData data = GameManager.Instance.m_GameData;
        SetTouchState(TouchState.Default);
        if (index < 0 || data.MyItemCnt[index] <= 0)
        {
            return;
        }
        data.MyItemCnt[index]--;
        SecurityPlayerPrefs.SetInt("MyItem" + index, data.MyItemCnt[index]);
        m_CashItemUseCnt[index]++;
        if (UI_ThreeMatch.Instance != null)
        {
            UI_ThreeMatch.Instance.CashItemUpdate(index);
        }

        switch (cashItem)
        {
            case CashItem.Hammer:
                AbilityManager.Instance.Ability_Hammer(board, null);
                break;
            case CashItem.Bomb:
                AbilityManager.Instance.Ability_Bomb(board, board.m_Item, 1, null);
                break;
            case CashItem.Lightning:
                AbilityManager.Instance.Ability_Lightning(board, board.m_Item, null);
                break;
        }
    }

    /// <summary>
    /// Selects booster i for the next tap on a cell (a second call with the same one cancels it).
    /// </summary>
    public bool SelectCashItem(CashItem cashItem)
    {
        if (isPVP || !CanTouch() || (TutorialManager.Instance != null && TutorialManager.Instance.isTutorial))
        {
            return false;
        }
        if (m_TouchState == TouchState.CashItemUse && m_SelectCashItem == cashItem)
        {
            SetTouchState(TouchState.Default);
            return false;
        }
        SetTouchState(TouchState.CashItemUse);
        m_SelectCashItem = cashItem;
        return true;
    }

    /// <summary>
    /// A swap chosen by the PVP ghost (AutoPlayManager); onEnd runs when the board rests.
    /// </summary>
    public void AutoSwitching(Board a, Board b, Action onEnd)
    {
        StartCoroutine(Co_Switching(a, b, true, onEnd));
    }

    /// <summary>
    /// Bursts boards (an ability), then the board refills and rests; onEnd runs then.
    /// </summary>
    public void BurstBoards(List<Board> boards, Action onEnd)
    {
        StartCoroutine(Co_Blast(boards, onEnd));
    }

    #endregion

    #region Board sequence

    IEnumerator Co_Switching(Board a, Board b, bool isAuto, Action onEnd)
    {
        m_IsBusy = true;
        m_IsAutoMove = isAuto;
        m_StepType = StepType.Matching;

        Item itemA = a.m_Item;
        Item itemB = b.m_Item;
        SwapItems(a, b);
        yield return new WaitForSeconds(SwitchTime);

        bool isActivation = IsActivation(itemA, itemB);
        if (!isActivation && FindMatches().Count == 0)
        {
            SwapItems(a, b);
            yield return new WaitForSeconds(SwitchTime);
            m_IsBusy = false;
            m_IsAutoMove = false;
            m_StepType = RestStep();
            if (onEnd != null)
            {
                onEnd();
            }
            yield break;
        }

        if (!isAuto && SwitchingApply != null)
        {
            SwitchingApply();
        }
        if (!isPVP)
        {
            MissionManager.Instance.UseMove();
        }

        HashSet<Board> blast = new HashSet<Board>();
        HashSet<Item> triggered = new HashSet<Item>();
        if (isActivation)
        {
            blast = ActivationArea(itemA, itemB, triggered);
        }
        yield return StartCoroutine(Co_Resolve(blast, triggered, new List<Board> { a, b }));
        yield return StartCoroutine(Co_Settle(true));
        if (onEnd != null)
        {
            onEnd();
        }
    }

    IEnumerator Co_Blast(List<Board> boards, Action onEnd)
    {
        m_IsBusy = true;
        m_StepType = StepType.Matching;
        yield return StartCoroutine(Co_Resolve(new HashSet<Board>(boards), new HashSet<Item>(), null));
        yield return StartCoroutine(Co_Settle(false));
        if (onEnd != null)
        {
            onEnd();
        }
    }

    void SwapItems(Board a, Board b)
    {
        Item itemA = a.m_Item;
        Item itemB = b.m_Item;
        itemA.SetBoard(b);
        itemB.SetBoard(a);
    }

    /// <summary>
    /// A swap that fires without a line: a Rainbow with anything, or two special items.
    /// </summary>
    bool IsActivation(Item a, Item b)
    {
        return a.m_ItemType == ItemType.Rainbow || b.m_ItemType == ItemType.Rainbow || (a.isSpecial && b.isSpecial);
    }

    /// <summary>
    /// What a firing swap bursts: a Rainbow takes every item of the other's colour (two Rainbows the
    /// whole board); two other specials each fire their own area.
    /// </summary>
    HashSet<Board> ActivationArea(Item a, Item b, HashSet<Item> triggered)
    {
        HashSet<Board> area = new HashSet<Board> { a.m_Board, b.m_Board };
        if (a.m_ItemType == ItemType.Rainbow && b.m_ItemType == ItemType.Rainbow)
        {
            area.UnionWith(m_ListBoard.FindAll(board => board.m_Item != null));
            triggered.Add(a);
            triggered.Add(b);
        }
        else if (a.m_ItemType == ItemType.Rainbow || b.m_ItemType == ItemType.Rainbow)
        {
            Item rainbow = a.m_ItemType == ItemType.Rainbow ? a : b;
            Item other = rainbow == a ? b : a;
            area.UnionWith(ColorBoards(other.m_Color));
            triggered.Add(rainbow);
        }
        return area;
    }

    /// <summary>
    /// Bursts the matches and the given blast, wave after wave, until no line is left: each wave
    /// makes the special items of its matches, fires the special items caught in it, and lets the
    /// board fall and refill.
    /// </summary>
    IEnumerator Co_Resolve(HashSet<Board> blast, HashSet<Item> triggered, List<Board> swapped)
    {
        int combo = 0;
        while (true)
        {
            List<MatchGroup> groups = FindMatches();
            if (groups.Count == 0 && blast.Count == 0)
            {
                break;
            }
            combo++;

            HashSet<Board> burst = new HashSet<Board>(blast);
            blast.Clear();
            List<Board> makes = new List<Board>();
            foreach (MatchGroup group in groups)
            {
                // In the bonus time the matches make nothing, so that its firing comes to an end.
                ItemType make = m_MatchState == MatchState.BonusTime ? ItemType.None : GetMakeType(group);
                Board at = make != ItemType.None ? PickMakeBoard(group, swapped) : null;
                if (at != null)
                {
                    at.m_NextItemType = make;
                    makes.Add(at);
                }
                foreach (Board board in group.Boards)
                {
                    if (board == at)
                    {
                        continue;
                    }
                    burst.Add(board);
                    if (at != null)
                    {
                        board.m_Item.m_CombineType = make;
                    }
                }
            }
            foreach (Board board in makes)
            {
                burst.Remove(board);
            }
            ExpandSpecials(burst, makes, triggered);

            bool isSend = isPVP && !m_IsAutoMove;
            foreach (Board board in makes)
            {
                if (isSend)
                {
                    PVP_Manager.Instance.SendItemMaked(board);
                }
            }

            int waveScore = 0;
            Vector3 scorePosition = Vector3.zero;
            ColorType scoreColor = ColorType.None;
            foreach (Board board in burst)
            {
                if (board.m_Item == null)
                {
                    continue;
                }
                if (waveScore == 0)
                {
                    scorePosition = board.m_Item.transform.position;
                    scoreColor = board.m_Item.m_Color;
                }
                waveScore += BurstBoard(board, combo, isSend);
            }
            foreach (Board board in makes)
            {
                board.GenItem(board.m_NextItemType, board.m_Item.m_Color, 0, false, true, false);
            }
            if (waveScore > 0 && UI_ThreeMatch.Instance != null)
            {
                UI_ThreeMatch.Instance.ScoreText(waveScore, scorePosition, scoreColor, false);
                UI_ThreeMatch.Instance.ScoreUpdate(GameScore);
            }

            yield return new WaitForSeconds(BurstTime);
            yield return StartCoroutine(Co_Fall());
            swapped = null;

            if (isSend)
            {
                PVP_Manager.Instance.SendComboEnd(combo, blast.Count == 0 && FindMatches().Count == 0);
            }
        }

        if (combo > 0 && !isPVP && m_MatchState == MatchState.Playing)
        {
            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Combo, combo);
        }
    }

    /// <summary>
    /// Adds to burst the areas of the special items caught in it (and of those caught by those).
    /// </summary>
    void ExpandSpecials(HashSet<Board> burst, List<Board> makes, HashSet<Item> triggered)
    {
        Queue<Board> queue = new Queue<Board>(burst);
        while (queue.Count > 0)
        {
            Board board = queue.Dequeue();
            Item item = board.m_Item;
            if (item == null || !item.isSpecial || !triggered.Add(item))
            {
                continue;
            }
            foreach (Board target in EffectArea(board, item))
            {
                if (!makes.Contains(target) && burst.Add(target))
                {
                    queue.Enqueue(target);
                }
            }
        }
    }

    /// <summary>
    /// The cells a special item bursts: Line_X its row, Line_Y its column, Line_C both, Bomb the
    /// 3×3 around it, Rainbow every item of the commonest colour, Butterfly one more cell it flies to.
    /// </summary>
    List<Board> EffectArea(Board origin, Item item)
    {
        switch (item.m_ItemType)
        {
            case ItemType.Line_X:
                return m_ListBoard.FindAll(board => board.Y == origin.Y);
            case ItemType.Line_Y:
                return m_ListBoard.FindAll(board => board.X == origin.X);
            case ItemType.Line_C:
                return m_ListBoard.FindAll(board => board.X == origin.X || board.Y == origin.Y);
            case ItemType.Bomb:
                return m_ListBoard.FindAll(board => Mathf.Abs(board.X - origin.X) <= 1 && Mathf.Abs(board.Y - origin.Y) <= 1);
            case ItemType.Rainbow:
                return ColorBoards(CommonColor());
            case ItemType.Butterfly:
                return new List<Board> { ButterflyTarget(origin) };
        }
        return new List<Board>();
    }

    List<Board> ColorBoards(ColorType color)
    {
        return m_ListBoard.FindAll(board => board.m_Item != null && board.m_Item.m_Color == color);
    }

    ColorType CommonColor()
    {
        ColorType common = m_AppearColor[0];
        int best = -1;
        foreach (ColorType color in m_AppearColor)
        {
            int count = ColorBoards(color).Count;
            if (count > best)
            {
                best = count;
                common = color;
            }
        }
        return common;
    }

    /// <summary>
    /// A random other cell with an item.
    /// </summary>
    Board ButterflyTarget(Board origin)
    {
        List<Board> items = m_ListBoard.FindAll(board => board != origin && board.m_Item != null);
        return items.Count > 0 ? items[UnityEngine.Random.Range(0, items.Count)] : origin;
    }

    /// <summary>
    /// Bursts the item on board: score (BurstScore × combo), the goals, PVP's burst feed and, in
    /// occupation, the cell taken by the mover. Returns the score.
    /// </summary>
    int BurstBoard(Board board, int combo, bool isSend)
    {
        Item item = board.m_Item;
        int score = BurstScore * combo;
        GameScore += score;
        if (isSend)
        {
            PVP_Manager.Instance.SendItemBurst(board, score);
        }
        if (isOccupation)
        {
            if (m_IsAutoMove && !board.m_isEnemyJamBoard)
            {
                board.JamPanelCreate(0, true, false);
            }
            else if (!m_IsAutoMove && !board.m_IsJamBoard)
            {
                board.JamPanelCreate(0, false, false);
            }
        }
        MissionManager.Instance.ItemBurst(item);
        item.Remove();
        return score;
    }

    /// <summary>
    /// Items fall down their column (over holes) and new ones drop in at the top of the columns of
    /// the spawn line (defaultSpawnLine).
    /// </summary>
    IEnumerator Co_Fall()
    {
        List<Item> moved = new List<Item>();
        for (int x = 0; x < Width; x++)
        {
            List<Board> column = new List<Board>();
            for (int y = 0; y < Height; y++)
            {
                if (GetBoard(x, y).isPlayable)
                {
                    column.Add(GetBoard(x, y));
                }
            }
            int write = column.Count - 1;
            for (int r = column.Count - 1; r >= 0; r--)
            {
                Item item = column[r].m_Item;
                if (item == null)
                {
                    continue;
                }
                if (r != write)
                {
                    column[r].m_Item = null;
                    item.MoveTo(column[write]);
                    moved.Add(item);
                }
                write--;
            }
            if (m_CSD.defaultSpawnLine != null && x < m_CSD.defaultSpawnLine.Length && m_CSD.defaultSpawnLine[x])
            {
                for (int r = write; r >= 0; r--)
                {
                    column[r].GenItem(ItemType.Normal, ColorType.Rnd, write + 1, true, false, false);
                    moved.Add(column[r].m_Item);
                }
            }
        }
        if (moved.Count > 0)
        {
            yield return new WaitForSeconds(FallTime);
            foreach (Item item in moved)
            {
                if (item != null && item.m_Board != null)
                {
                    item.Place();
                }
            }
        }
    }

    /// <summary>
    /// After the board rests: the stage clears on its goals or fails out of moves (not in PVP); a
    /// board without a move is shuffled; in PVP the player's move ends with SendTurnOver.
    /// </summary>
    IEnumerator Co_Settle(bool isMove)
    {
        if (!isPVP && m_MatchState == MatchState.Playing)
        {
            if (MissionManager.Instance.isMissionClear)
            {
                yield return StartCoroutine(Co_GameClear());
                yield break;
            }
            if (MissionManager.Instance.m_MoveCnt <= 0)
            {
                GameFail();
                yield break;
            }
        }
        if (GetPossibleMatches().Count == 0)
        {
            yield return StartCoroutine(Co_Shuffle());
        }
        bool isPlayerMove = isMove && !m_IsAutoMove;
        m_IsBusy = false;
        m_IsAutoMove = false;
        if (m_MatchState == MatchState.Playing)
        {
            m_StepType = RestStep();
        }
        if (isPVP && isPlayerMove)
        {
            PVP_Manager.Instance.SendTurnOver();
        }
    }

    IEnumerator Co_ShuffleStep()
    {
        m_IsBusy = true;
        yield return StartCoroutine(Co_Shuffle());
        m_IsBusy = false;
        m_StepType = RestStep();
    }

    IEnumerator Co_Shuffle()
    {
        MatchState state = m_MatchState;
        m_MatchState = MatchState.Shuffling;
        m_StepType = StepType.Shuffling;
        yield return new WaitForSeconds(ShuffleTime);
        ShuffleColors();
        yield return new WaitForSeconds(ShuffleTime);
        m_MatchState = state;
    }

    /// <summary>
    /// Deals the colours of the normal items out again until no line is ready-made and a move
    /// exists (new colours if the old ones cannot give that).
    /// </summary>
    void ShuffleColors()
    {
        List<Item> items = new List<Item>();
        foreach (Board board in m_ListBoard)
        {
            if (board.m_Item != null && board.m_Item.m_ItemType == ItemType.Normal)
            {
                items.Add(board.m_Item);
            }
        }
        List<ColorType> colors = items.ConvertAll(item => item.m_Color);
        for (int tryCount = 0; tryCount < 100; tryCount++)
        {
            for (int i = colors.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                ColorType temp = colors[i];
                colors[i] = colors[j];
                colors[j] = temp;
            }
            for (int i = 0; i < items.Count; i++)
            {
                items[i].SetColor(colors[i]);
            }
            if (FindMatches().Count == 0 && GetPossibleMatches().Count > 0)
            {
                return;
            }
        }
        for (int tryCount = 0; tryCount < 100; tryCount++)
        {
            foreach (Item item in items)
            {
                item.SetColor(ColorType.None);
            }
            foreach (Item item in items)
            {
                item.SetColor(GetGenColor(item.m_Board, false, true));
            }
            if (GetPossibleMatches().Count > 0)
            {
                return;
            }
        }
    }

    #endregion

    #region Matching

    /// <summary>
    /// The lines of three or more (one colour, in a row or a column), joined into groups where they
    /// share cells, each with the 2×2 squares of its colour that touch it.
    /// </summary>
    List<MatchGroup> FindMatches()
    {
        List<List<Board>> lines = new List<List<Board>>();
        for (int y = 0; y < Height; y++)
        {
            AddLines(lines, 0, y, 1, 0);
        }
        for (int x = 0; x < Width; x++)
        {
            AddLines(lines, x, 0, 0, 1);
        }

        List<MatchGroup> groups = new List<MatchGroup>();
        foreach (List<Board> line in lines)
        {
            MatchGroup joined = new MatchGroup();
            joined.Lines.Add(line);
            joined.Boards.AddRange(line);
            foreach (MatchGroup group in groups.FindAll(g => g.Boards.Exists(board => line.Contains(board))))
            {
                groups.Remove(group);
                joined.Lines.AddRange(group.Lines);
                foreach (Board board in group.Boards)
                {
                    if (!joined.Boards.Contains(board))
                    {
                        joined.Boards.Add(board);
                    }
                }
            }
            groups.Add(joined);
        }

        for (int y = 0; y < Height - 1; y++)
        {
            for (int x = 0; x < Width - 1; x++)
            {
                ColorType color = ColorAt(x, y);
                if (color == ColorType.None || ColorAt(x + 1, y) != color || ColorAt(x, y + 1) != color || ColorAt(x + 1, y + 1) != color)
                {
                    continue;
                }
                List<Board> square = new List<Board> { GetBoard(x, y), GetBoard(x + 1, y), GetBoard(x, y + 1), GetBoard(x + 1, y + 1) };
                MatchGroup group = groups.Find(g => g.Boards.Exists(board => square.Contains(board)));
                if (group == null)
                {
                    continue;
                }
                group.hasSquare = true;
                foreach (Board board in square)
                {
                    if (!group.Boards.Contains(board))
                    {
                        group.Boards.Add(board);
                    }
                }
            }
        }
        return groups;
    }

    void AddLines(List<List<Board>> lines, int x, int y, int dx, int dy)
    {
        while (GetBoard(x, y) != null)
        {
            ColorType color = ColorAt(x, y);
            int length = 1;
            while (color != ColorType.None && ColorAt(x + dx * length, y + dy * length) == color)
            {
                length++;
            }
            if (color != ColorType.None && length >= 3)
            {
                List<Board> line = new List<Board>();
                for (int i = 0; i < length; i++)
                {
                    line.Add(GetBoard(x + dx * i, y + dy * i));
                }
                lines.Add(line);
            }
            x += dx * length;
            y += dy * length;
        }
    }

    /// <summary>
    /// How strong a made item is: Rainbow, Line_C, Bomb, Line_X, Line_Y, Butterfly; 0 for the rest.
    /// </summary>
    static int MakeRank(ItemType type)
    {
        return Array.IndexOf(new[] { ItemType.Butterfly, ItemType.Line_Y, ItemType.Line_X, ItemType.Bomb, ItemType.Line_C, ItemType.Rainbow }, type) + 1;
    }

    static bool isRow(List<Board> line)
    {
        return line[0].Y == line[1].Y;
    }

    /// <summary>
    /// The special item a group leaves: 5 in a line Rainbow; crossing lines Line_C from six items,
    /// else Bomb; 4 in a row Line_X, in a column Line_Y; a line with a square Butterfly; None for a
    /// plain line of three.
    /// </summary>
    ItemType GetMakeType(MatchGroup group)
    {
        int row = 0;
        int column = 0;
        foreach (List<Board> line in group.Lines)
        {
            if (isRow(line))
            {
                row = Mathf.Max(row, line.Count);
            }
            else
            {
                column = Mathf.Max(column, line.Count);
            }
        }
        if (row >= 5 || column >= 5)
        {
            return ItemType.Rainbow;
        }
        if (row >= 3 && column >= 3)
        {
            return group.Boards.Count >= 6 ? ItemType.Line_C : ItemType.Bomb;
        }
        if (row == 4)
        {
            return ItemType.Line_X;
        }
        if (column == 4)
        {
            return ItemType.Line_Y;
        }
        if (group.hasSquare)
        {
            return ItemType.Butterfly;
        }
        return ItemType.None;
    }

    /// <summary>
    /// Where the special item appears: the swapped cell in the group, else where a row and a column
    /// cross, else the middle of the longest line; always on a normal item.
    /// </summary>
    Board PickMakeBoard(MatchGroup group, List<Board> swapped)
    {
        List<Board> candidates = new List<Board>();
        if (swapped != null)
        {
            candidates.AddRange(swapped.FindAll(board => group.Boards.Contains(board)));
        }
        foreach (List<Board> line in group.Lines)
        {
            foreach (List<Board> other in group.Lines)
            {
                if (isRow(line) && !isRow(other))
                {
                    candidates.AddRange(line.FindAll(board => other.Contains(board)));
                }
            }
        }
        List<Board> longest = group.Lines[0];
        foreach (List<Board> line in group.Lines)
        {
            if (line.Count > longest.Count)
            {
                longest = line;
            }
        }
        candidates.Add(longest[longest.Count / 2]);
        candidates.AddRange(group.Boards);
        return candidates.Find(board => board.m_Item != null && board.m_Item.m_ItemType == ItemType.Normal && board.m_NextItemType == ItemType.None);
    }

    /// <summary>
    /// Every swap of two neighbours that would burst something, with what it makes (MatchingType:
    /// the special item, Normal for a plain line, CondItem_Last for two specials or a Rainbow
    /// fired) and the cells it bursts.
    /// </summary>
    public List<AutoMatchData> GetPossibleMatches()
    {
        List<AutoMatchData> list = new List<AutoMatchData>();
        foreach (Board board in m_ListBoard)
        {
            Board[] neighbours = { GetBoard(board.X + 1, board.Y), GetBoard(board.X, board.Y + 1) };
            foreach (Board other in neighbours)
            {
                if (other == null || board.m_Item == null || other.m_Item == null)
                {
                    continue;
                }
                AutoMatchData data = new AutoMatchData(board.m_Item, other.m_Item);
                if (IsActivation(board.m_Item, other.m_Item))
                {
                    data.MatchingType = ItemType.CondItem_Last;
                    data.NextCombin = true;
                    data.BurstBoards.AddRange(ActivationArea(board.m_Item, other.m_Item, new HashSet<Item>()));
                }
                else
                {
                    Item itemA = board.m_Item;
                    Item itemB = other.m_Item;
                    board.m_Item = itemB;
                    other.m_Item = itemA;
                    List<MatchGroup> groups = FindMatches();
                    board.m_Item = itemA;
                    other.m_Item = itemB;
                    if (groups.Count == 0)
                    {
                        continue;
                    }
                    data.MatchingType = ItemType.Normal;
                    foreach (MatchGroup group in groups)
                    {
                        ItemType make = GetMakeType(group);
                        if (MakeRank(make) > MakeRank(data.MatchingType))
                        {
                            data.MatchingType = make;
                        }
                        data.BurstBoards.AddRange(group.Boards);
                    }
                }
                data.BurstCount = data.BurstBoards.Count;
                list.Add(data);
            }
        }
        return list;
    }

    #endregion

    #region End of stage

    IEnumerator Co_GameClear()
    {
        m_StepType = StepType.Clear;
        m_MatchState = MatchState.BonusTime;
        m_ClearRemainMove = MissionManager.Instance.m_MoveCnt;
        yield return new WaitForSeconds(ReadyTime);

        // Bonus time: each move left turns a normal item into a line item, then all of them fire.
        List<Board> normals = m_ListBoard.FindAll(board => board.m_Item != null && board.m_Item.m_ItemType == ItemType.Normal);
        while (MissionManager.Instance.m_MoveCnt > 0 && normals.Count > 0)
        {
            MissionManager.Instance.UseMove();
            Board board = normals[UnityEngine.Random.Range(0, normals.Count)];
            normals.Remove(board);
            board.GenItem(UnityEngine.Random.Range(0, 2) == 0 ? ItemType.Line_X : ItemType.Line_Y, board.m_Item.m_Color, 0, false, false, false);
            yield return new WaitForSeconds(0.05f);
        }
        while (true)
        {
            List<Board> specials = m_ListBoard.FindAll(board => board.m_Item != null && board.m_Item.isSpecial);
            if (specials.Count == 0)
            {
                break;
            }
            yield return StartCoroutine(Co_Resolve(new HashSet<Board>(specials), new HashSet<Item>(), null));
        }

        m_MatchState = MatchState.GameClear;
        m_IsBusy = false;
        // A clear started from the mission popup achieves the special mission (StageClearCharacter reads it).
        GameManager.Instance.m_specialmissionchk = GameManager.Instance.m_specialmissionstart;
        Analytics_GameEnd(true);
        yield return new WaitForSeconds(ReadyTime);

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.stageclear;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    /// <summary>
    /// Out of moves: the game-over popup offers a continue (continueType = goal items left, 6 for 6
    /// or more; failCnt = fails in this play of the stage).
    /// </summary>
    void GameFail()
    {
        m_IsBusy = false;
        m_IsAutoMove = false;
        m_StepType = StepType.Fail;
        m_MatchState = MatchState.GameFail;
        m_FailCnt++;

        GameOverPop gameOver = Popup_Manager.INSTANCE.popup_list[(int)Popup_list.Game_OverPop].GetComponent<GameOverPop>();
        gameOver.continueType = Mathf.Min(MissionManager.Instance.RemainCount, 6);
        gameOver.failCnt = m_FailCnt;
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.Game_OverPop;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    /// <summary>
    /// Logs the end of a stage play (not PVP): clear with score, stars, moves left and boosters, or
    /// fail; both with the continues used.
    /// </summary>
    public void Analytics_GameEnd(bool clear)
    {
        if (isPVP || m_CSD == null || m_StageIndex > 10000)
        {
            return;
        }
        GameData data = GameManager.Instance.m_GameData;
        GoogleAnalytics_Manager analytics = GoogleAnalytics_Manager.Instance;
        int playcnt = Mathf.Max(data.SSD_GetData(m_StageIndex).TotalPlayCnt, 1);
        if (clear)
        {
            int clearcnt = data.SSD_TotalClearCnt_Plus(m_StageIndex);
            analytics.LogEvent_Clear(m_StageIndex, clearcnt, playcnt);
            analytics.LogEvent_Score(m_StageIndex, GameScore);
            int star = 1 + (GameScore >= m_CSD.scoreStar2 ? 1 : 0) + (GameScore >= m_CSD.scoreStar3 ? 1 : 0);
            analytics.LogEvent_Star(m_StageIndex, star);
            analytics.LogEvent_RemainMove(m_StageIndex, m_ClearRemainMove);
            if (m_CashItemUseCnt[0] + m_CashItemUseCnt[1] + m_CashItemUseCnt[2] > 0)
            {
                analytics.LogEvent_CashItem_UseClear(m_StageIndex);
                analytics.LogEvent_CashItem_H(m_StageIndex, m_CashItemUseCnt[(int)CashItem.Hammer]);
                analytics.LogEvent_CashItem_B(m_StageIndex, m_CashItemUseCnt[(int)CashItem.Bomb]);
                analytics.LogEvent_CashItem_L(m_StageIndex, m_CashItemUseCnt[(int)CashItem.Lightning]);
            }
            else
            {
                analytics.LogEvent_CashItem_NotUseClear(m_StageIndex);
            }
            GameManager.Instance.GPGS_AchivenmentCompare(AchievementType.Score, GameScore);
        }
        else
        {
            int failcnt = data.SSD_TotalFailCnt_Plus(m_StageIndex);
            analytics.LogEvent_Fail(m_StageIndex, failcnt, playcnt);
        }
        if (MissionManager.Instance.m_ContinueCnt > 0)
        {
            analytics.LogEvent_Continue(m_StageIndex, MissionManager.Instance.m_ContinueCnt);
        }
    }

    /// <summary>
    /// "AD present" reward: puts the given special items on random normal items. The positions go
    /// to onItemPlaced at once (so the popup's items can fly there); after delay the items appear,
    /// the popup closes and play resumes.
    /// </summary>
    public void AD_BonusItem(Action<List<Vector3>> onItemPlaced, float delay, ItemType[] itemTypes, ColorType[] colorTypes)
    {
        List<Board> normals = m_ListBoard.FindAll(board => board.m_Item != null && board.m_Item.m_ItemType == ItemType.Normal);
        List<Board> targets = new List<Board>();
        List<Vector3> positions = new List<Vector3>();
        for (int i = 0; i < itemTypes.Length && normals.Count > 0; i++)
        {
            Board board = normals[UnityEngine.Random.Range(0, normals.Count)];
            normals.Remove(board);
            targets.Add(board);
            positions.Add(board.transform.position);
        }
        if (onItemPlaced != null)
        {
            onItemPlaced(positions);
        }
        StartCoroutine(Co_BonusItem(delay, targets, itemTypes, colorTypes));
    }

    IEnumerator Co_BonusItem(float delay, List<Board> targets, ItemType[] itemTypes, ColorType[] colorTypes)
    {
        yield return new WaitForSeconds(delay);
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].GenItem(itemTypes[i], colorTypes[i], 0, false, false, false);
        }
        if (Popup_Manager.INSTANCE.isPopupAlive((int)Popup_list.ADPresent))
        {
            Popup_Manager.INSTANCE.Popup_Pop();
        }
        SetMatchState(MatchState.Playing);
    }

    #endregion
}
