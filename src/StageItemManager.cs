/*
 * Builds and drives a vertically wrapping stage map: it makes one data row per stage, fills a
 * small pool of recycled button containers from that data as they scroll, and turns clicks and
 * stage results into game starts and saved progress. Init must run first; it clears old state,
 * builds StageDataList, creates the containers and subscribes the scroll callbacks, then scrolls
 * to the furthest unlocked stage. StageDataList, indexed by zero-based stage index (table stage
 * number minus one), is the shared state that every clear, gateway and scroll method reads or
 * updates. TotalnowStage and CurrentStage mark the furthest unlocked stage and advance together
 * when a stage is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageItemManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake, or found or created lazily by Instance; Awake overwrites any earlier value
    /// with the newest awakened component.
    /// </summary>
    private static StageItemManager instance;

    [SerializeField]
    private UIWrapContent m_ContentRoot;

    [SerializeField]
    private UIScrollView m_Scroll;
    private SpringPanel m_SpringPanel;

    [Header("Scroll Options")]
    [SerializeField, Range(0, 0.01f)]
    private float SnapMinimumMagnitude;

    [Header("Prefab")]
    public GameObject ScrollContainerOrigin;

    [SerializeField]
    private GameObject PlayableStageOrigin;
    [SerializeField]
    private BreakableStage BreakableStageOrigin;

    public GoldBox closeGoldBoxOrigin;
    public UISprite openGoldBoxOrigin;

    [Header("StageData")]
    public int StageButtonCount;
    /// <summary>
    /// Zero-based index of the stage being played; StageStarSetting and DirNextStage write their
    /// results into StageDataList at this index.
    /// </summary>
    public int nowplaystage;
    public int CurrentPart;
    public int CurrentStage;
    public int TotalnowStage;
    public bool stagestarchange;
    public int rewardstar;

    public bool playExitchk;
    public bool isQuietlyExit;
    /// <summary>
    /// True only when the stage started was the furthest unlocked one, so finishing it unlocks the
    /// next stage.
    /// </summary>
    public bool nextplaychk;
    public int LastGettedGold;
    public bool goldboxchk;

    Transform PlayableStageContainer;
    GameObject PlayableStageInstance;
    BreakableStage BreakableStageInstance;

    bool m_isScrollingInitialized;

    /// <summary>
    /// The three scroll bounds are filled by ScrollInitialize and read by GetSnapPosition and
    /// Update; they are recomputed after each Init because Init resets m_isScrollingInitialized.
    /// </summary>
    private float m_ScrollPanelHeight;

    private float m_ScrollMaxPosition;
    private float m_ScrollMinPosition;

    private SpringPanel m_ScrollSpring;

    [Header("스테이지 총 개수를 늘릴때 해당변수를 수정해주세요")]
    [SerializeField]
    private int MaxStage = 292;

    List<ScrollStageItem> GoldBoxStageList = new List<ScrollStageItem>();
    List<ScrollStageItem> GateWayStageList = new List<ScrollStageItem>();
    List<ScrollStageItem> TotalStageList = new List<ScrollStageItem>();

    List<ScrollStageItemData> StageDataList = new List<ScrollStageItemData>();
    List<ScrollStageItemContainer> StageItemContainers = new List<ScrollStageItemContainer>();

    /// <summary>
    /// Caches the container component of each recycled row object so OnInitailizeItem skips
    /// GetComponent; ClearAll empties it because the containers are destroyed there.
    /// </summary>
    Dictionary<GameObject, ScrollStageItemContainer> CachedComponent = new Dictionary<GameObject, ScrollStageItemContainer>();

    StageItemManager() { }

    public static StageItemManager Instance
    {
        get
        {
            // With exactly one component in the scene it is adopted; with several, all are
            // destroyed and a fresh persistent one is created, so callers always get a single
            // instance.
            if (instance == null)      // 만일 instance가 null이면
            {
                // 해당 객체를 찾아서 instance에 넣어준다.
                var objs = FindObjectsOfType(typeof(StageItemManager)) as StageItemManager[];
                if (objs.Length > 0)
                {
                    if (objs.Length == 1)
                    {
                        instance = objs[0];
                        instance.gameObject.name = typeof(StageItemManager).Name;
                        return instance;
                    }

                    Debug.LogError("Multiple Manager Found. Destory All.");
                    foreach (var item in objs)
                        Destroy(item.gameObject);
                }

                GameObject container = new GameObject(typeof(StageItemManager).Name);
                instance = container.AddComponent<StageItemManager>();

                // DontDestroyOnLoad(object) 함수는 해당 객체는 파괴하지 않고 유지시키는 함수이다.
                DontDestroyOnLoad(container);
            }

            return instance;
        }
    }

    public int TotalMaxStage
    {
        get
        {
            return MaxStage;
        }
    }

    private ScrollStageItem FindStageItemByData(ScrollStageItemData data)
    {
        return TotalStageList.Find(item => item.Data.StageIndex == data.StageIndex);
    }

    public bool isLastStage { get; private set; }
    public int NeedStar { get; private set; }

    public event Action<bool> OnTotalNowStageVisible;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Unsubscribes before destroying so Init can run repeatedly without the scroll callbacks
    /// firing twice or reaching destroyed containers.
    /// </summary>
    void ClearAll()
    {
        this.m_Scroll.onCustomMomentumMove -= this.OnMoved;
        this.m_Scroll.onStoppedMoving -= this.OnStopMove;

        this.m_ContentRoot.onInitializeItem -= this.OnInitailizeItem;

        for (int i = 0; i < StageItemContainers.Count; i++)
            DestroyImmediate(StageItemContainers[i].gameObject);

        TotalStageList.Clear();
        StageItemContainers.Clear();
        GateWayStageList.Clear();
        GoldBoxStageList.Clear();
        StageDataList.Clear();
        CachedComponent.Clear();
    }

    public void Init()
    {
        // Stops a running spring so it does not move the scroll view while the rows are rebuilt.
        if (m_ScrollSpring != null)
            m_ScrollSpring.enabled = false;

        ClearAll();

        // The playable and breakable stage objects are created once and reused; ClearAll leaves
        // them alone.
        if (PlayableStageInstance == null)
        {
            PlayableStageInstance = Instantiate(PlayableStageOrigin);
            PlayableStageInstance.SetActive(false);
        }

        if (BreakableStageInstance == null)
        {
            BreakableStageInstance = Instantiate(BreakableStageOrigin);
            BreakableStageInstance.gameObject.SetActive(false);
        }

        CurrentStage = GameManager.Instance.m_GameData.CurrentStage;
        TotalnowStage = CurrentStage;

        // Resetting this flag makes the next scroll call recompute the bounds for the rebuilt
        // content.
        m_isScrollingInitialized = false;
        stagestarchange = false;
        playExitchk = false;
        StageDataSetting();

        StageItemSetting();

        ScrollToStage(TotalnowStage, false);
    }

    public void StageDataSetting()
    {
        bool isInvalidStage = false;
        int StageIndex = 0;
        string SpriteName = string.Empty;

        // One data row per stage up to MaxStage; an index above TotalnowStage is Inaccessible with
        // an empty sprite, and every other index is Playable, or Completed when a best star count
        // exists for table stage index + 1.
        for (int index = 0; index < MaxStage; index++)
        {
            SpriteName = string.Empty;
            isInvalidStage = false;
            ScrollStageItemData itemData = new ScrollStageItemData();
            itemData.StageIndex = StageIndex;

            // Gold boxes and gates are only looked up from the furthest unlocked stage onward;
            // earlier stages never get them here.
            if (itemData.StageIndex >= TotalnowStage)
            {
                GoldBoxStage goldData = Singleton<TableDataManager>.Instance.m_GoldBoxStage.Find(r => r.stage == itemData.StageIndex + 1);
                if (goldData != null && itemData.AcquiredStar <= 0)
                {
                    itemData.HasGoldBox = true;
                    itemData.RewardGold = goldData.gold;
                }

                // GateWayChk compares StageIndex with TotalnowStage + 1, the table's stage number
                // of the stage about to be played, so a gate is kept under that index.
                GateWay gateData = Singleton<TableDataManager>.Instance.m_GateWay.Find(r => r.stage == itemData.StageIndex);
                if (gateData != null)
                    itemData.NeedStar = gateData.needstar;

                if (itemData.StageIndex > TotalnowStage)
                {
                    isInvalidStage = true;
                    itemData.ClearState = ScrollStageItemData.StageClearState.Inaccessible;
                    SpriteName = string.Empty;
                }
            }

            if (!isInvalidStage)
            {
                itemData.ClearState = ScrollStageItemData.StageClearState.Playable;
                SpriteName = GetStageTypeString(GameManager.Instance.m_WorldData.m_DicMissionType[(itemData.StageIndex + 1).ToString()]);

                if (GameManager.Instance.m_GameData.GetBestStarCount(itemData.StageIndex + 1) > 0)
                {
                    itemData.ClearState = ScrollStageItemData.StageClearState.Completed;
                    itemData.AcquiredStar = GameManager.Instance.m_GameData.GetBestStarCount(itemData.StageIndex + 1);
                }
            }

            itemData.MissionTypeSpriteName = SpriteName;
            itemData.InitEvent();
            StageDataList.Add(itemData);
            StageIndex++;
        }
    }

    public void StageItemSetting()
    {
        //초기 보드 세팅 OFF
        this.m_ContentRoot.gameObject.SetActive(false);

        this.m_Scroll.onCustomMomentumMove += this.OnMoved;
        this.m_Scroll.onStoppedMoving += this.OnStopMove;
        this.m_ContentRoot.onInitializeItem += this.OnInitailizeItem;

        // Real indices then run from 0 down to -(MaxStage / StageButtonCount), one per row; with
        // 292 stages and 4 buttons per row that is 0 to -73, and OnInitailizeItem uses the
        // absolute value.
        this.m_ContentRoot.minIndex = -(MaxStage / StageButtonCount);

        // Seven containers are recycled over all rows; each child button is subscribed once (the
        // removal first avoids a double subscription) and added to TotalStageList.
        for (int index = 0; index < 7; index++)
        {
            ScrollStageItemContainer container = Instantiate(ScrollContainerOrigin).GetComponent<ScrollStageItemContainer>();
            container.transform.SetParent(m_ContentRoot.transform, false);

            container.gameObject.SetActive(true);
            StageItemContainers.Add(container);

            // Content stays inactive while the containers are parented so the wrap layout is
            // applied once, by SortBasedOnScrollMovement, before it is shown again.
            foreach (var child in container.Children)
            {
                child.OnStageSelected -= OnClickStageItem;
                child.OnStageSelected += OnClickStageItem;
                TotalStageList.Add(child);
            }
        }

        this.m_ContentRoot.SortBasedOnScrollMovement();
        this.m_ContentRoot.gameObject.SetActive(true);
    }

    private void OnInitailizeItem(GameObject go, int wrapIndex, int realIndex)
    {
        ScrollStageItemContainer child = GetCachedComponent(go);
        // The row's first stage is |realIndex| * StageButtonCount; for realIndex -2 with 4 buttons
        // the row shows stages 8 to 11, and near the end dataCount shrinks to the stages left.
        int dataCount = Mathf.Min(StageButtonCount, StageDataList.Count - Mathf.Abs(realIndex * StageButtonCount));
        List<ScrollStageItemData> datas = StageDataList.GetRange(Mathf.Abs(realIndex * StageButtonCount), dataCount);

        // Backgrounds cycle 1, 2, 3, 4 by row, so row 5 reuses background 2.
        child.SetBackGround(Mathf.Abs(realIndex) % 4 + 1);

        for (int index = 0; index < StageButtonCount; index++)
        {
            // Buttons beyond the available data are hidden, and a row with no data at all is
            // marked as a preparation board.
            if (datas.Count <= index)
            {
                child[index].gameObject.SetActive(false);
                continue;
            }

            child[index].gameObject.SetActive(true);
            child[index].Initialize(datas[index]);
        }

        child.SetPrepareBoard(datas.Count == 0);
    }

    private ScrollStageItemContainer GetCachedComponent(GameObject obj)
    {
        ScrollStageItemContainer child = null;

        if (!CachedComponent.TryGetValue(obj, out child))
        {
            child = obj.GetComponent<ScrollStageItemContainer>();
            CachedComponent[obj] = child;
        }

        return child;
    }

    private void ScrollInitialize()
    {
        m_ScrollPanelHeight = this.m_Scroll.panel.baseClipRegion.w;
        // Bounds come from the panel height, row size and clip softness; with height 1000, row
        // size 200 and no softness the minimum is 400, and with 73 rows the maximum is 74 * 200 -
        // 600 = 14200.
        this.m_ScrollMinPosition = (m_ScrollPanelHeight - this.m_ContentRoot.itemSize) * 0.5f - this.m_Scroll.panel.clipSoftness.y;
        this.m_ScrollMaxPosition = ((MaxStage / StageButtonCount) + 1) * this.m_ContentRoot.itemSize - ((m_ScrollPanelHeight + this.m_ContentRoot.itemSize) * 0.5f - this.m_Scroll.panel.clipSoftness.y);
        this.m_ScrollSpring = this.m_Scroll.GetComponent<SpringPanel>();

        m_isScrollingInitialized = true;
    }

    public void ScrollToStage(int stage, bool isSmooth = true)
    {
        if (!m_isScrollingInitialized)
            ScrollInitialize();

        // Integer division picks the row before Ceil runs, so stage 10 with 4 buttons per row
        // targets row 2, position 2 * itemSize.
        float target = Mathf.Ceil(stage / StageButtonCount) * this.m_ContentRoot.itemSize;

        if (isSmooth)
        {
            m_ScrollSpring.target = new Vector3(0, GetSnapPosition(target), 0f);
            m_ScrollSpring.enabled = true;
        }
        else
        {
            // An instant jump moves the content without the spring, so UpdateScrolls rewraps the
            // rows on the next frame to fill them for the new position.
            m_Scroll.MoveCustom(new Vector3(0, GetSnapPosition(target), 0));
            StartCoroutine(UpdateScrolls());
        }
    }

    IEnumerator UpdateScrolls()
    {
        yield return null;
        // WrapContent is called once per row so the recycled containers catch up with a jump of
        // any length.
        for (int i = 0; i < MaxStage / StageButtonCount; i++)
            m_ContentRoot.WrapContent();
    }

    public void ScrollToTotalNowStage()
    {
        ScrollToStage(TotalnowStage);
    }

    private void OnMoved(float magnitude)
    {
        if (magnitude < this.SnapMinimumMagnitude)
            this.SnapScroll();
    }

    private void Update()
    {
        // Passes true when the clamped scroll position is at least 420 units from the row of the
        // furthest unlocked stage, and false when it is nearer.
        float target = Mathf.Ceil(TotalnowStage / StageButtonCount) * this.m_ContentRoot.itemSize;
        bool isVisible = Mathf.Abs(Mathf.Clamp(m_Scroll.transform.localPosition.y, m_ScrollMinPosition, m_ScrollMaxPosition) - target) >= 420f;

        if (OnTotalNowStageVisible != null)
            OnTotalNowStageVisible(isVisible);
    }

    private void OnStopMove()
    {
    }

    public void SnapScroll()
    {
        if (!m_isScrollingInitialized)
            ScrollInitialize();

        // Snaps to the row under the current position through the spring, so the motion is
        // animated.
        m_ScrollSpring.target = new Vector3(0f, GetSnapPosition(m_Scroll.transform.localPosition.y), 0f);
        m_ScrollSpring.enabled = true;
    }

    private float GetSnapPosition(float position)
    {
        // Drops the partial row, then adds half a row and 30 units before clamping; with row size
        // 100, position 250 gives 200 + 50 + 30 = 280. C# % keeps the sign, so -250 gives -200 +
        // 50 + 30 = -120 before clamping.
        float remain = position - (position % this.m_ContentRoot.itemSize);
        float clampedMovement = remain + (this.m_ContentRoot.itemSize * 0.5f);

        return Mathf.Clamp(clampedMovement + 30.0f, m_ScrollMinPosition, m_ScrollMaxPosition);
    }

    public ScrollStageItemData.StageClearState GetStageClearState(int stageIdx)
    {
        return StageDataList[stageIdx].ClearState;
    }

    /// <summary>
    /// A single playable-stage object is shared; it moves under the given root and becomes visible.
    /// </summary>
    public void PlayalbeStageSet(Transform root)
    {
        if (root == null) return;

        PlayableStageContainer = root;

        PlayableStageInstance.transform.SetParent(root, false);
        PlayableStageInstance.SetActive(true);
    }

    public void PlayableStageRelease(Transform rootKey)
    {
        // Only the root that last took the object can return it, so releasing an older root does
        // not pull it from the current one.
        if (PlayableStageContainer != rootKey) return;

        PlayableStageInstance.transform.SetParent(transform, false);
        PlayableStageInstance.SetActive(false);
    }

    /// <summary>
    /// Reuses the single breakable-stage object for each call; onComplete is handed to its Run.
    /// </summary>
    public void BreakableStageSet(Transform root, Action onComplete)
    {
        BreakableStageInstance.Init(root);
        BreakableStageInstance.Run(onComplete);
    }

    public bool GateWayChk()
    {
        bool nextstageplayable = true;
        // The gateway check applies to the furthest unlocked stage, the one about to be played
        // (table stage number TotalnowStage + 1); when it needs more stars than the player has and
        // its gold was not paid, a popup is shown and the stage is not played. The stage data is
        // read, as the recycled buttons hold only the rows on screen.
        int nextstage = TotalnowStage + 1;
        // The bound check keeps the index inside StageDataList when the furthest stage is the last
        // one.
        if (nextstage < MaxStage)
        {
            if (StageDataList[nextstage].NeedStar > 0)
            {
                NeedStar = StageDataList[nextstage].NeedStar;
                if (NeedStar > GameManager.Instance.m_GameData.MyStar && !GameManager.Instance.unLockGoldCheck)
                {
                    Popup_Manager.INSTANCE.popup_index = (int)Popup_list.GateWay;
                    Popup_Manager.INSTANCE.Popup_Push();
                    nextstageplayable = false;
                }
            }
        }
        return nextstageplayable;
    }

    public void StageStarSetting(int cnt)
    {
        // Jumps instantly to the played stage before updating its data, so its row is filled when
        // the change event fires.
        ScrollToStage(nowplaystage, false);
        ScrollStageItemData matchStage = StageDataList[nowplaystage];
        matchStage.ClearState = ScrollStageItemData.StageClearState.Completed;
        matchStage.AcquiredStar = cnt;

        if (matchStage.HasGoldBox)
            matchStage.HasGoldBox = false;

        // The next stage is unlocked only when the furthest stage was played and neither the
        // rating nor the add-free popup is pending.
        bool buttonEffect = nextplaychk && !GameManager.Instance.m_ratepopchk && !Popup_Manager.INSTANCE.addfree_popupchk;
        matchStage.InvokeEvent(buttonEffect && !playExitchk);

        if (buttonEffect)
            NextStageDataUpdate();
    }

    public void NextStageDataUpdate()
    {
        // CurrentStage and TotalnowStage move together; both are saved below so the next Init
        // restarts at the new stage. The last-stage check runs before they increase, so it refers
        // to the stage just cleared: after the last stage no next one exists, and they stay.
        bool isLastStage = CheckLastStageItem();
        if (!isLastStage)
        {
            CurrentStage++;
            TotalnowStage++;
        }
        // A gate paid with gold lets only its own stage through.
        GameManager.Instance.unLockGoldCheck = false;

        // After the last stage no next item exists, so indexing StageDataList is skipped.
        if (!isLastStage)
        {
            string SpriteName = GetStageTypeString(GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()]);
            ScrollStageItemData nextMatchStage = StageDataList[TotalnowStage];
            nextMatchStage.ClearState = ScrollStageItemData.StageClearState.Playable;
            nextMatchStage.MissionTypeSpriteName = SpriteName;
            // The change event gets true unless the player left the game, or left it quietly.
            nextMatchStage.InvokeEvent(!playExitchk || isQuietlyExit);
        }

        Singleton<SoundManager>.Instance.PlayEffect("5m", false, 1f);
        GameManager.Instance.newstageclear = false;
        nextplaychk = false;

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        // When the player left the game, the next stage is unlocked but not started, nor when its
        // star gate is shut (NextStagePlay checks it) or no next stage exists; the exit flags are
        // reset afterwards for the next clear.
        if (!playExitchk && !isLastStage)
            NextStagePlay();

        GameManager.Instance.playquitchk = false;
        playExitchk = false;
        isQuietlyExit = false;
    }

    /// <summary>
    /// Also refreshes the public isLastStage property; with MaxStage 292 it is true once
    /// TotalnowStage reaches 291.
    /// </summary>
    public bool CheckLastStageItem()
    {
        isLastStage = false;

        if (MaxStage - 1 <= TotalnowStage)
            isLastStage = true;

        return isLastStage;
    }

    public void OnClickStageItem(ScrollStageItemData item)
    {
        // After the last stage no next stage exists, so a pending new-clear flag is dropped here
        // instead of blocking clicks.
        if (CheckLastStageItem())
            GameManager.Instance.newstageclear = false;

        // While a new clear is still pending, clicks start nothing.
        if (GameManager.Instance.newstageclear)
            return;

        //플레이 할 수 없는 스테이지는 게임을 시작하지 않는다.
        if (item.StageIndex > TotalnowStage)
            return;
        // Nor the furthest one while its star gate is shut (GateWayChk opens the gate popup).
        if (item.StageIndex == TotalnowStage && !GateWayChk())
            return;

        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1f);

        GameManager.Instance.newstageclear = false;
        nowplaystage = item.StageIndex;
        // Replaying a completed stage leaves nextplaychk false, so its result unlocks nothing.
        if (item.StageIndex == TotalnowStage)
            nextplaychk = true;
        GameManager.Instance.m_specialmissionchk = false;
        GameManager.Instance.m_specialmissionstart = false;

        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        // GameStart gets the one-based table stage number.
        GameManager.Instance.GameStart(item.StageIndex + 1);
    }

    public void NextStagePlay()
    {
        // The furthest stage starts only past its star gate (GateWayChk opens the gate popup).
        if (!GateWayChk())
            return;
        nextplaychk = true;
        GameManager.Instance.playquitchk = false;
        nowplaystage = TotalnowStage;
        GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
        GameManager.Instance.GameStart(TotalnowStage + 1);
    }

    /// <summary>
    /// Records rewardstar for the played stage and advances progress at once, saving it; the next
    /// stage is unlocked and started unless the played one was the last.
    /// </summary>
    public void DirNextStage()
    {
        ScrollStageItemData matchStage = StageDataList[nowplaystage];
        matchStage.ClearState = ScrollStageItemData.StageClearState.Completed;
        matchStage.AcquiredStar = rewardstar;

        if (matchStage.HasGoldBox)
            matchStage.HasGoldBox = false;

        bool isLastStage = CheckLastStageItem();
        // The event gets false when the cleared stage is the last one.
        matchStage.InvokeEvent(!isLastStage);
        CurrentStage++;
        TotalnowStage++;

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        if (!isLastStage)
        {
            string SpriteName = GetStageTypeString(GameManager.Instance.m_WorldData.m_DicMissionType[(TotalnowStage + 1).ToString()]);
            ScrollStageItemData nextMatchStage = StageDataList[nowplaystage + 1];
            nextMatchStage.ClearState = ScrollStageItemData.StageClearState.Playable;
            nextMatchStage.MissionTypeSpriteName = SpriteName;
            nextMatchStage.InvokeEvent(true);
            NextStagePlay();
        }
    }

    /// <summary>
    /// Maps a mission type to a button sprite name; OrderN and OrderS share one sprite, and any
    /// other type gives an empty string.
    /// </summary>
    public string GetStageTypeString(MissionType missionType)
    {
        switch (missionType)
        {
            case MissionType.OrderN:
            case MissionType.OrderS:
                return "button0";
            case MissionType.Wafer:
                return "button1";
            case MissionType.Food:
                return "button2";
            case MissionType.Bear:
                return "button3";
            case MissionType.IceCream:
                return "button4";
            case MissionType.Jam:
                return "button5";
            case MissionType.Stele:
                return "button6";
        }
        return string.Empty;
    }
}
