/*
 * Runs the head-to-head match screen on top of the three-match UI. StartUI picks a layout for
 * PVP_Manager.PlayingType and subscribes handlers to manager and player-data events, and EndUI
 * removes them again. Player data changes go through HPControll, which animates either each
 * player's HP gauge or one shared gauge. Combo updates either queue hit effects on the own
 * character or flash cells of a 9x9 miniature board. Timer events start a per-frame countdown that
 * drives the time labels, the gauge and a large final-seconds counter. The isEventable flag gates
 * data and combo handling from the end of StartUI until end-of-game waiting begins.
 */
using DG.Tweening;
using Jewel.Net;
using Jewel.Net.Packet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_PVP : UI_Base
{
    private ColorContainer TurnOutline;
    [Header("Animation")]
    [SerializeField] private Transform ScoreDisplayTransform;
    [Header("Default System")]
    [SerializeField] UI_ThreeMatch UIThreeMatch;
    [SerializeField] List<GameObject> UIThreeMatchObjects;
    /// <summary>
    /// Set by OnDestroy. EndUI returns at once when it is set, so no teardown runs against a
    /// destroyed object.
    /// </summary>
    private bool isDestroyed;
    /// <summary>
    /// Keeps AnimationBoardInitialize from building the miniature board twice. Awake sets it only
    /// after the board exists.
    /// </summary>
    private bool isInitialized;
    /// <summary>
    /// Full length of the most recent timer. OnTick divides by it to get the gauge fill.
    /// </summary>
    private float PlayingTime;
    /// <summary>
    /// Data-change and combo handlers return early while this is false. It turns true at the end of
    /// StartUI and false when end-of-game waiting starts.
    /// </summary>
    private bool isEventable;
    /// <summary>
    /// The 81 miniature board cells, stored row by row (index y * 9 + x), so GetIndex addresses
    /// them directly.
    /// </summary>
    private List<UISprite> otherBoard = new List<UISprite>();
    /// <summary>
    /// Parent of the cell template. InitializeDisplayBoard moves it to center the board.
    /// </summary>
    private Transform DisplayBoardRoot;
    [Header("Players")]
    [SerializeField] PlayerUI MyUI;
    [SerializeField] PlayerUI OpponentUI;

    [Header("Common")]
    [SerializeField] List<Vector3> MiddleBoardOffsets;
    [SerializeField] Transform MiddleBoard;
    [SerializeField] UISprite TimeGauge;
    [SerializeField] TweenPosition TimeGaugeAnimation1;
    [SerializeField] TweenColor TimeGaugeAnimation2;
    [SerializeField] UILabel BottomTimeCount;
    [SerializeField] UILabel TimeCount;
    [SerializeField] UILabel TurnCount;
    [SerializeField] UISprite CombinedGauge;
    [SerializeField] UISprite LeftTimeCounter;
    [SerializeField] GameObject SeparatedGaugeRoot;
    [SerializeField] GameObject CombinedGaugeRoot;
    [Header("special")]
    [SerializeField] GameObject DisplayBoardOrigin;
    [SerializeField] GameObject DisplayBoard;
    [SerializeField] Color DisplayBoardColor;
    /// <summary>
    /// Indexed by the equipped character index of each player, so it must hold an entry for every
    /// index that can be equipped.
    /// </summary>
    [SerializeField] List<GameObject> CharacterOrigins;

    [Header("Animation")]
    [SerializeField] AnimationCurve BezierDeltaCurve;
    [SerializeField] GameObject WaitingEndUI;
    [SerializeField] EnhancedAnimationSequences WaitingEndAnimation;

    /// <summary>
    /// Handle of the coroutine that drains MatchedItems. It is null when no drain is running.
    /// </summary>
    Coroutine DelayComboUpdateRoutine;
    /// <summary>
    /// Matched items waiting for a hit effect in CharacterBattle. Entries stay queued across
    /// restarts of the drain coroutine.
    /// </summary>
    Queue<ItemInfo> MatchedItems = new Queue<ItemInfo>();
    Coroutine PlayTimerRoutine;
    /// <summary>
    /// Latch that makes the low-time gauge effect start only once until TimeGaugeInitialize clears
    /// it.
    /// </summary>
    bool TimeGauseAnimated = false;
    /// <summary>
    /// Non-null while the final-seconds counter runs, so OnTick does not start a second one.
    /// </summary>
    Coroutine LeftTimeCountRoutine;

    /// <summary>
    /// Builds the miniature board here so otherBoard is already filled when OnStartGame later reads
    /// it.
    /// </summary>
    private void Awake()
    {
        isDestroyed = false;
        isInitialized = false;
        AnimationBoardInitialize();
        TurnOutline = TurnCount.GetComponent<ColorContainer>();
        isInitialized = true;
    }

    /// <summary>
    /// Every subscription made here is removed in EndUI. Occupation follows the per-turn timer,
    /// while the other modes follow the whole-game timer.
    /// </summary>
    public override void StartUI()
    {
        Debug.LogWarning("UI_PVP :  startUI : 1");
        UIThreeMatch.gameObject.SetActive(true);
        UIThreeMatch.StartUI();
        WaitingEndUI.SetActive(false);
        // Hides the objects that belong only to the single-player screen. EndUI turns them back
        // on.
        foreach (GameObject go in UIThreeMatchObjects)
        {
            go.SetActive(false);
        }
        switch (PVP_Manager.Instance.PlayingType)
        {
            case PVP_Manager.PVPType.CharacterBattle:
                PVP_Manager.Instance.OnGameTimerStart += OnPlayTimerStart;
                TurnCount.gameObject.SetActive(false);
                TimeCount.gameObject.SetActive(true);
                // CharacterBattle shows a separate HP gauge per player. The other modes share
                // CombinedGauge.
                MiddleBoard.localPosition = MiddleBoardOffsets[0];
                CombinedGaugeRoot.SetActive(false);
                SeparatedGaugeRoot.SetActive(true);
                BottomTimeCount.gameObject.SetActive(false);
                break;
            case PVP_Manager.PVPType.TimeScore:
                PVP_Manager.Instance.OnGameTimerStart += OnPlayTimerStart;
                TurnCount.gameObject.SetActive(false);
                TimeCount.gameObject.SetActive(true);
                MiddleBoard.localPosition = MiddleBoardOffsets[1];
                CombinedGaugeRoot.SetActive(true);
                SeparatedGaugeRoot.SetActive(false);
                BottomTimeCount.gameObject.SetActive(false);
                break;
            case PVP_Manager.PVPType.Occupation:
                PVP_Manager.Instance.OnTurnTimerStart += OnPlayTimerStart;

                PVP_Manager.Instance.OnMyTurn += OnMyTurn;
                PVP_Manager.Instance.OnTurnCountChanged += OnTurnCountChanged;
                // Primes the turn label and turn icons before the first server update. A count of
                // 16 makes the scale pop factor 0, so the label does not grow.
                OnTurnCountChanged(16);
                TurnCount.gameObject.SetActive(true);
                TimeCount.gameObject.SetActive(false);
                BottomTimeCount.gameObject.SetActive(true);
                MiddleBoard.localPosition = MiddleBoardOffsets[1];
                CombinedGaugeRoot.SetActive(true);
                SeparatedGaugeRoot.SetActive(false);
                break;
        }
        PVP_Manager.Instance.OnWaitingEndGame += OnWaitingEndGame;
        PVP_Manager.Instance.MyPVPData.OnDataChanged += OnMyDataChanged;
        PVP_Manager.Instance.OpponentPVPData.OnDataChanged += OnOpponentDataChanged;

        PVP_Manager.Instance.RequestHandleDict[OpCodes.kComboUpdate] += OnComboUpdate;
        PVP_Manager.Instance.OnStartGame += OnStartGame;
        PVP_Manager.Instance.OnItemBurst += OnItemBurst;
        // Clears gauge effects and any countdown left from an earlier match. The full fill makes
        // the gauge start full before the first tick.
        TimeGaugeInitialize();
        TimeGauge.fillAmount = 1;

        isEventable = true;
    }

    /// <summary>
    /// While waiting for the match to end, data and combo events are ignored and the pending hit
    /// queue stops draining. The false branch only hides the panel; isEventable stays false until
    /// StartUI runs again.
    /// </summary>
    private void OnWaitingEndGame(bool isWaiting)
    {
        if (isWaiting)
        {
            isEventable = false;
            WaitingEndUI.SetActive(true);
            StartCoroutine(WaitingEndAnimation.RunAnimation());
            if (DelayComboUpdateRoutine != null)
            {
                StopCoroutine(DelayComboUpdateRoutine);
            }
        }
        else
        {
            WaitingEndUI.SetActive(false);
        }
    }

    /// <summary>
    /// The float argument is not used. The shared gauge starts at 0.5, an even split, before either
    /// player scores.
    /// </summary>
    private void OnStartGame(float obj)
    {
        CombinedGauge.fillAmount = .5f;
        InitializeUI(MyUI, PVP_Manager.Instance.MyPVPData);
        InitializeUI(OpponentUI, PVP_Manager.Instance.OpponentPVPData);
        InitializeDisplayBoard();
    }

    /// <summary>
    /// Resets one player panel for a new match. The icon and score setup depends on the mode, and
    /// the character model comes from CharacterOrigins.
    /// </summary>
    private void InitializeUI(PlayerUI target, PVPData data)
    {
        target.HPGauge.fillAmount = 1;
        target.Name.text = data.NickName;
        switch (PVP_Manager.Instance.PlayingType)
        {
            case PVP_Manager.PVPType.CharacterBattle:
                target.ColorTypeIcon.transform.parent.gameObject.SetActive(true);
                target.TurnTypeIcon.gameObject.SetActive(false);
                target.ColorTypeIcon.gameObject.SetActive(true);
                // The color enum's integer value goes into the sprite name; for example, value 3
                // gives "item_03".
                target.ColorTypeIcon.spriteName = string.Format("item_0{0}", (int)data.SelectedColorType);
                target.Score.text = string.Empty;
                target.Score.cachedGameObject.SetActive(true);
                break;
            case PVP_Manager.PVPType.Occupation:
                target.ColorTypeIcon.transform.parent.gameObject.SetActive(true);
                target.ColorTypeIcon.gameObject.SetActive(false);
                target.TurnTypeIcon.gameObject.SetActive(true);
                target.Score.text = string.Empty;
                target.Score.cachedGameObject.SetActive(true);
                break;
            case PVP_Manager.PVPType.TimeScore:
                target.ColorTypeIcon.transform.parent.gameObject.SetActive(false);
                target.Score.text = string.Empty;
                target.Score.cachedGameObject.SetActive(true);
                break;
        }

        target.CharacterIndex = (data.EquipCharacter.index);
        target.InitializeCharacter(CharacterOrigins[data.EquipCharacter.index]);
    }

    /// <summary>
    /// Only TimeScore shows the miniature board. Each cell is shown or hidden by whether its board
    /// entry has a Default_Empty panel. This assumes m_ListBoard has no more than 81 entries, in
    /// the same row-by-row order as otherBoard.
    /// </summary>
    private void InitializeDisplayBoard()
    {
        if (PVP_Manager.Instance.PlayingType != PVP_Manager.PVPType.TimeScore)
        {
            DisplayBoard.SetActive(false);
            return;
        }

        int cnt = 0;
        foreach (Board board in MatchManager.Instance.m_ListBoard)
        {
            if (board.GetPanel(PanelType.Default_Empty) != null)
            {
                otherBoard[cnt].gameObject.SetActive(false);
            }
            else
            {
                otherBoard[cnt].gameObject.SetActive(true);
            }
            cnt++;
        }

        const int WIDTH = 20;
        const int SPACE = 2;
        // Cells sit at a 22-unit pitch, 20 wide plus 2 of spacing. Shifting by four pitches, to
        // (-88, 88), puts cell (4,4) at the root's center.
        Vector3 StartBoardPosition = new Vector3(-(WIDTH + SPACE) * 4, (WIDTH + SPACE) * 4, 0);

        // Each empty column or row shifts the board by half a pitch (11 units). For example,
        // EmptyXCount 2 and EmptyYCount 0 place the root at (-66, 88).
        float BoardCenterOffsetX = (float)MatchManager.Instance.EmptyXCount * ((WIDTH + SPACE) * .5f);
        float BoardCenterOffsetY = (float)MatchManager.Instance.EmptyYCount * ((WIDTH + SPACE) * .5f);

        DisplayBoardRoot.localPosition = StartBoardPosition + new Vector3(BoardCenterOffsetX, -BoardCenterOffsetY, 0);
        DisplayBoard.SetActive(true);
    }

    /// <summary>
    /// Clones the template 81 times into a 9x9 grid at a 22-unit pitch, with x going right and y
    /// going down. This matches the constants used in InitializeDisplayBoard.
    /// </summary>
    private void AnimationBoardInitialize()
    {
        if (isInitialized)
            return;
        DisplayBoardRoot = DisplayBoardOrigin.transform.parent;
        for (int y = 0; y < 9; y++)
        {
            for (int x = 0; x < 9; x++)
            {
                GameObject go = Instantiate(DisplayBoardOrigin);
                go.transform.SetParent(DisplayBoardRoot, false);
                go.transform.localPosition = new Vector3(x * 22, -y * 22, 0);
                go.SetActive(true);
                UISprite sprite = go.GetComponent<UISprite>();
                sprite.color = DisplayBoardColor;
                otherBoard.Add(sprite);
            }
        }
    }

    /// <summary>
    /// Flashes one cell from the match color back to the base color and pops its scale from 1.5 to
    /// 1, both over 0.5 s. The tween components are added the first time and reused after that. The
    /// index must lie in 0..80.
    /// </summary>
    private void BoardAnimation(ColorType type, int index)
    {
        TweenColor colorTween = otherBoard[index].GetComponent<TweenColor>();
        if (colorTween == null)
        {
            colorTween = otherBoard[index].cachedGameObject.AddComponent<TweenColor>();
        }

        colorTween.ResetToBeginning();
        colorTween.duration = .5f;
        // Setting value as well as from makes the match color show from the first frame, not the
        // cell's current color.
        colorTween.value = GetColor(type);
        colorTween.from = GetColor(type);
        colorTween.to = DisplayBoardColor;
        colorTween.enabled = true;
        colorTween.PlayForward();

        TweenScale scaleTween = otherBoard[index].GetComponent<TweenScale>();
        if (scaleTween == null)
        {
            scaleTween = otherBoard[index].cachedGameObject.AddComponent<TweenScale>();
        }

        scaleTween.ResetToBeginning();
        scaleTween.duration = .5f;
        scaleTween.method = UITweener.Method.EaseOut;
        scaleTween.from = Vector3.one * 1.5f;
        scaleTween.to = Vector3.one;
        scaleTween.enabled = true;
        scaleTween.PlayForward();
    }

    private void ScoreAnimation(ColorType type, int score)
    {
        UI_ThreeMatch.Instance.ScoreText(score, ScoreDisplayTransform.position, type, true);
    }

    /// <summary>
    /// Only HP or jam decreases play the hit animation. Every other notice leaves the character
    /// unchanged, and delta is not read.
    /// </summary>
    private void CharacterAnimation(PVPData.NoticeType type, float delta, PlayerUI target)
    {
        switch (type)
        {
            case PVPData.NoticeType.ScoreIncrease:
                break;
            case PVPData.NoticeType.NowHpDecrease:
            case PVPData.NoticeType.JamDecrease:
                {
                    target.RunAnimatorState(PlayerUI.CharacterAnimationType.Animation_Hit);
                    break;
                }
            case PVPData.NoticeType.NowHpIncrease:
            case PVPData.NoticeType.JamIncrease:
            case PVPData.NoticeType.Attack:
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// At most one tracked fill coroutine per sprite. A new request stops the running one so two
    /// coroutines never fight over the same fill.
    /// </summary>
    Dictionary<UISprite, Coroutine> FillAnimationRoutines = new Dictionary<UISprite, Coroutine>();
    private void FillAnimation(UISprite target, float value)
    {
        Coroutine stopTargetRoutine = null;

        if (FillAnimationRoutines.TryGetValue(target, out stopTargetRoutine))
        {
            StopCoroutine(stopTargetRoutine);
        }
        FillAnimationRoutines[target] = StartCoroutine(FillAnimationInternal(target, value, 1));
    }
    /// <summary>
    /// Each frame lerps from the current fill by a growing fraction t / time, so motion eases out.
    /// For example, at t = 0.5 of 1 s the fill moves half of the remaining gap. The fill is not
    /// snapped to the target after the loop.
    /// </summary>
    private IEnumerator FillAnimationInternal(UISprite target, float targetValue, float time)
    {
        float t = 0;
        while (t < time)
        {
            target.fillAmount = Mathf.Lerp(target.fillAmount, targetValue, t / time);
            yield return null;
            t += Time.deltaTime;
        }
        FillAnimationRoutines.Remove(target);
    }

    /// <summary>
    /// Same easing as the fill animation, but it applies to uniform scale, and calls are not
    /// tracked, so overlapping calls on one sprite run at the same time.
    /// </summary>
    private void ScaleAnimation(UISprite target, float value)
    {
        StartCoroutine(ScaleAnimationInternal(target, value, 1));
    }

    private IEnumerator ScaleAnimationInternal(UISprite target, float targetValue, float time)
    {
        Transform targetTransform = target.transform;
        float t = 0;
        while (t < time)
        {
            targetTransform.localScale = Vector3.one * Mathf.Lerp(targetTransform.localScale.x, targetValue, t / time);
            yield return null;
            t += Time.deltaTime;
        }
    }

    /// <summary>
    /// In CharacterBattle, an item of the opponent's selected color flies to the opponent and plays
    /// its hit animation and hit effect when it lands.
    /// </summary>
    private void OnItemBurst(Item target)
    {
        if (PVP_Manager.Instance.PlayingType != PVP_Manager.PVPType.CharacterBattle)
            return;
        if (target.m_Color != PVP_Manager.Instance.OpponentPVPData.SelectedColorType)
            return;

        ItemAnimation(target.gameObject, target.m_Color, true, (Vector3 pos) =>
         {
             OpponentUI.RunAnimatorState(PlayerUI.CharacterAnimationType.Animation_Hit);
             OpponentUI.RunHitObjectAnimation(pos);
         });
    }

    private void ItemAnimation(GameObject target, ColorType kind, bool scale, Action<Vector3> onTargetPos)
    {
        StartCoroutine(GetItemAnim(target, kind, scale, onTargetPos));
    }

    private IEnumerator GetItemAnim(GameObject target, ColorType kind, bool scale, Action<Vector3> onTargetPos)
    {
        // Takes a pooled sprite parented to this UI. It goes back to the pool at the end of the
        // flight.
        UISprite sr = ObjectPool.Instance.GetObject<UISprite>(UIThreeMatch.PF_GetMissionItem, this.transform);
        sr.transform.localScale = Vector3.one;
        sr.spriteName = GoalItem.GetNormalSpriteName(kind);

        sr.SetRect(0f, 0f, 72f, 72f);

        // Moves the item's world position from the match camera into UI space through screen
        // space, then flattens z to 0.
        Vector3 FirstPos = GameManager.Instance.MatchCamera.WorldToScreenPoint(target.transform.position) + GameManager.Instance.UICamera.transform.position;
        FirstPos = GameManager.Instance.UICamera.ScreenToWorldPoint(FirstPos);
        FirstPos.z = 0;

        sr.transform.position = FirstPos;
        sr.transform.localEulerAngles = Vector3.zero;
        sr.transform.localScale = Vector3.one;

        if (scale)
        {
            // Yoyo scale to 1.5 and back in two 0.2 s legs. Only the first leg is awaited, so the
            // flight starts while the sprite shrinks.
            sr.transform.DOScale(1.5f, 0.2f).SetLoops(2, LoopType.Yoyo);
            yield return new WaitForSeconds(0.2f);
        }

        Vector3 EndPos = OpponentUI.GetRandomHitBoxPosition();
        // The curve's control point sits at x 0.9 (offset by the UI camera position), halfway
        // between start and end in height, so each path bends toward that x.
        Vector3 MiddlePos = new Vector3(.9f, (FirstPos.y + EndPos.y) * 0.5f, 0) + GameManager.Instance.UICamera.transform.position;

        float t = 0;
        // The random duration of 0.5 to 0.8 s and the random start angle keep items burst at once
        // from moving in step. Each item spins one full turn over its flight.
        float runtime = UnityEngine.Random.Range(.5f, .8f);

        float value = 0;
        float RotationOffset = UnityEngine.Random.Range(0, 360);
        while (t < runtime)
        {
            value = BezierDeltaCurve.Evaluate(t / runtime);
            sr.transform.localEulerAngles = new Vector3(0, 0, RotationOffset + 360 * value);
            sr.transform.position = Bezier.Bezier2(FirstPos, MiddlePos, EndPos, value);

            if (value >= 1)
            {
                break;
            }
            yield return null;
            t += Time.deltaTime;
        }
        // Snaps to the exact end pose, because the last frame of the loop can stop short of
        // progress 1.
        sr.transform.localEulerAngles = new Vector3(0, 0, RotationOffset + 360);
        sr.transform.position = Bezier.Bezier2(FirstPos, MiddlePos, EndPos, 1);

        if (onTargetPos != null)
        {
            onTargetPos(EndPos);
        }
        // Waits one frame after the landing callback before the sprite goes back to the pool.
        yield return null;
        ObjectPool.Instance.Restore(sr.gameObject);
    }

    /// <summary>
    /// In CharacterBattle, matched items are queued and the drain coroutine restarts, so items from
    /// rapid combos add up in one queue. In TimeScore, each matched item flashes its cell on the
    /// miniature board.
    /// </summary>
    private void OnComboUpdate(Request request)
    {
        if (!isEventable)
            return;
        if (PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.CharacterBattle)
        {
            foreach (ItemInfo info in request.ItemMatchInfo.MatchedItemListList.ToList<ItemInfo>())
            {
                MatchedItems.Enqueue(info);
            }
            if (DelayComboUpdateRoutine != null)
            {
                StopCoroutine(DelayComboUpdateRoutine);
            }
            DelayComboUpdateRoutine = StartCoroutine(DelayComboUpdate());
        }

        if (PVP_Manager.Instance.PlayingType == PVP_Manager.PVPType.TimeScore)
        {
            foreach (ItemInfo info in request.ItemMatchInfo.MatchedItemListList.ToList<ItemInfo>())
            {
                BoardAnimation((ColorType)info.ColorType, GetIndex(info.PositionX, info.PositionY));
            }
        }
    }

    /// <summary>
    /// Plays one hit effect per queued item at a random hit box on the own panel, 0.01 to 0.1 s
    /// apart. The item contents are not read. It clears its handle when the queue is empty.
    /// </summary>
    private IEnumerator DelayComboUpdate()
    {
        while (MatchedItems.Count > 0)
        {
            ItemInfo info = MatchedItems.Dequeue();
            MyUI.RunHitObjectAnimation(MyUI.GetRandomHitBoxPosition());
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.1f));
        }
        DelayComboUpdateRoutine = null;
    }

    /// <summary>
    /// Any running timer is replaced. In Occupation this restarts the countdown on every turn.
    /// </summary>
    private void OnPlayTimerStart(float playingTime)
    {
        PlayingTime = playingTime;
        if (PlayTimerRoutine != null)
        {
            StopCoroutine(PlayTimerRoutine);
        }
        PlayTimerRoutine = StartCoroutine(Timer(playingTime, OnTick));
    }

    /// <summary>
    /// "N0" rounds to a whole number, so 5.6 shows as "6". With 12 of 60 seconds left the fill is
    /// 0.2, which starts the low-time effect. Under 6 seconds, outside Occupation, the large
    /// counter starts once.
    /// </summary>
    private void OnTick(float leftTime)
    {
        TimeCount.text = leftTime.ToString("N0");
        BottomTimeCount.text = leftTime.ToString("N0");
        TimeGauge.fillAmount = leftTime / PlayingTime;
        if (TimeGauge.fillAmount <= .2f)
        {
            TimeGaugeAnimation();
        }

        if (leftTime < 6 && LeftTimeCountRoutine == null && PVP_Manager.Instance.PlayingType != PVP_Manager.PVPType.Occupation)
        {
            LeftTimeCountRoutine = StartCoroutine(LeftTimeCount(leftTime));
        }
    }

    /// <summary>
    /// Starts the position tween and restarts the color tween, only once per latch cycle.
    /// </summary>
    private void TimeGaugeAnimation()
    {
        if (TimeGauseAnimated)
            return;
        TimeGauseAnimated = true;
        TimeGaugeAnimation1.enabled = true;
        TimeGaugeAnimation2.ResetToBeginning();
        TimeGaugeAnimation2.enabled = true;
        TimeGaugeAnimation2.PlayForward();
    }

    /// <summary>
    /// Clears the low-time latch, stops both gauge tweens and hides the large counter. It runs at
    /// StartUI and on every turn change.
    /// </summary>
    private void TimeGaugeInitialize()
    {
        TimeGaugeAnimation1.enabled = false;
        TimeGaugeAnimation2.enabled = false;
        TimeGaugeAnimation2.ResetToBeginning();
        TimeGauseAnimated = false;
        LeftTimeCountRoutine = null;
        LeftTimeCounter.gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps its own clock from the starting time. The sprite and its tween change only when the
    /// rounded second changes: 5.7 rounds to 6 and shows "count_6", while 5.4 shows "count_5".
    /// </summary>
    private IEnumerator LeftTimeCount(float leftTime)
    {
        int timeIndex = -1;
        string spriteFormat = "count_{0}";
        LeftTimeCounter.gameObject.SetActive(true);
        TweenPosition tweener = LeftTimeCounter.GetComponent<TweenPosition>();
        while (leftTime > 0)
        {
            if (timeIndex != Mathf.RoundToInt(leftTime))
            {
                timeIndex = Mathf.RoundToInt(leftTime);
                LeftTimeCounter.spriteName = string.Format(spriteFormat, timeIndex);
                tweener.ResetToBeginning();
                tweener.PlayForward();
            }
            yield return null;
            leftTime -= Time.deltaTime;
        }
        LeftTimeCountRoutine = null;
    }

    /// <summary>
    /// Logs every change, then ignores it unless events are enabled. Score increases also animate
    /// the player's own gauge label.
    /// </summary>
    private void OnMyDataChanged(PVPData.NoticeType type, float delta, PVPData data)
    {
        PVP_Manager.Instance.LOG("OnMyDataChanged : {0}", data);
        PVP_Manager.Instance.LOG("OnMyDataChanged.isEventable : {0}", isEventable);
        if (!isEventable)
            return;
        HPControll(MyUI, data);
        CharacterAnimation(type, delta, MyUI);
        if (type == PVPData.NoticeType.ScoreIncrease)
        {
            MyUI.RunGaugeAnimation(data, delta);
        }
    }
    /// <summary>
    /// In CharacterBattle, an opponent HP drop skips the hit animation here. The flying item's
    /// callback in OnItemBurst plays that hit when the item lands.
    /// </summary>
    private void OnOpponentDataChanged(PVPData.NoticeType type, float delta, PVPData data)
    {
        PVP_Manager.Instance.LOG("OnOpponentDataChanged : {0}", data);
        PVP_Manager.Instance.LOG("OnOpponentDataChanged.isEventable : {0}", isEventable);

        if (!isEventable)
            return;
        HPControll(OpponentUI, data);
        if (PVP_Manager.Instance.PlayingType != PVP_Manager.PVPType.CharacterBattle || type != PVPData.NoticeType.NowHpDecrease)
        {
            CharacterAnimation(type, delta, OpponentUI);
        }
        if (type == PVPData.NoticeType.ScoreIncrease)
        {
            OpponentUI.RunGaugeAnimation(data, delta);
        }
    }

    private void OnMyTurn()
    {
        Debug.Log("MyTurn!");
    }

    /// <summary>
    /// The pop factor is 1 - count / 16: 16 gives scale 1, 8 gives 1.5, and 0 gives 2. The label
    /// text changes only after the pop completes. Each turn scaler swaps its icon when its forward
    /// play finishes and then plays in reverse. The active side gets the attack icon and
    /// SetCharacterColor(false); the waiting side gets the stopper and SetCharacterColor(true).
    /// </summary>
    private void OnTurnCountChanged(int count)
    {
        float anim = -(float)count / 16 + 1;
        var seq = DOTween.Sequence();
        seq.Append(TurnCount.transform.DOScale(1 + anim, 0.07f));
        seq.Append(TurnCount.transform.DOScale(1, 0.03f));
        seq.OnComplete(() => { TurnCount.text = count.ToString(); });
        TimeGaugeInitialize();
        if (PVP_Manager.Instance.isMyTurn)
        {
            MyUI.TurnScaler.SetOnFinished(() =>
            {
                MyUI.TurnTypeIcon.spriteName = "Ingame_Ui_top_attack1";
                MyUI.TurnScaler.PlayReverse();
            });
            MyUI.TurnScaler.PlayForward();
            MyUI.SetCharacterColor(false);
            OpponentUI.TurnScaler.SetOnFinished(() =>
            {
                OpponentUI.TurnTypeIcon.spriteName = "Top_bar_stopper";
                OpponentUI.TurnScaler.PlayReverse();
            });
            OpponentUI.TurnScaler.PlayForward();
            OpponentUI.SetCharacterColor(true);
        }
        else
        {
            MyUI.TurnScaler.SetOnFinished(() =>
            {
                MyUI.TurnTypeIcon.spriteName = "Top_bar_stopper";
                MyUI.TurnScaler.PlayReverse();
            });
            MyUI.TurnScaler.PlayForward();
            MyUI.SetCharacterColor(true);
            OpponentUI.TurnScaler.SetOnFinished(() =>
            {
                OpponentUI.TurnTypeIcon.spriteName = "Ingame_Ui_top_attack2";
                OpponentUI.TurnScaler.PlayReverse();
            });
            OpponentUI.TurnScaler.PlayForward();
            OpponentUI.SetCharacterColor(false);

        }
    }

    /// <summary>
    /// TimeScore and Occupation ignore ui and data and recompute the one shared gauge from both
    /// players, so events from either player give the same result. A zero total skips the update to
    /// avoid dividing by zero. For example, scores of 30 and 10 give a fill of 0.75.
    /// </summary>
    private void HPControll(PlayerUI ui, PVPData data)
    {
        PVPData MyData = PVP_Manager.Instance.MyPVPData;
        PVPData OpponentData = PVP_Manager.Instance.OpponentPVPData;

        switch (PVP_Manager.Instance.PlayingType)
        {
            case PVP_Manager.PVPType.TimeScore:
                float sum = (float)OpponentData.Score + (float)MyData.Score;
                if (sum != 0)
                {
                    FillAnimation(CombinedGauge, MyData.Score / sum);
                }
                break;
            case PVP_Manager.PVPType.Occupation:
                float jamsum = (float)OpponentData.JamCount + (float)MyData.JamCount;
                if (jamsum != 0)
                {
                    float preValue = CombinedGauge.fillAmount;
                    float destValue = MyData.JamCount / jamsum;
                    FillAnimation(CombinedGauge, destValue);
                    // The opponent label shows the complement: going from 0.5 to 0.75 counts the
                    // own label from 50% to 75% and the opponent's from 50% to 25%.
                    OpponentUI.RunGaugeAnimation("{0}%", Mathf.RoundToInt((1f - preValue) * 100), Mathf.RoundToInt((1f - destValue) * 100));
                    MyUI.RunGaugeAnimation("{0}%", Mathf.RoundToInt(preValue * 100), Mathf.RoundToInt(destValue * 100));
                }
                break;
            case PVP_Manager.PVPType.CharacterBattle:
                if (data.MaxHP != 0)
                {
                    // The per-player HP fraction is floored and clamped to 0..100 for the label;
                    // for example, 45 of 120 HP shows 37%.
                    float preValue = ui.HPGauge.fillAmount;
                    float destValue = (float)data.NowHP / (float)data.MaxHP;
                    FillAnimation(ui.HPGauge, destValue);
                    ui.RunGaugeAnimation("{0}%", Mathf.Clamp(Mathf.FloorToInt(preValue * 100), 0, 100), Mathf.Clamp(Mathf.FloorToInt(destValue * 100), 0, 100));
                }
                break;
        }
    }

    /// <summary>
    /// Row-major index on the 9-wide miniature board; for example, (3, 2) gives 21.
    /// </summary>
    private int GetIndex(int x, int y)
    { return y * 9 + x; }

    /// <summary>
    /// None and unknown values give gray, and unknown values also log an error.
    /// </summary>
    private Color32 GetColor(ColorType color)
    {
        Color32 ReturnColor = Color.gray;
        switch (color)
        {
            case ColorType.None:
                break;
            case ColorType.RED:
                ReturnColor = new Color32(253, 98, 101, 255);
                break;
            case ColorType.YELLOW:
                ReturnColor = new Color32(250, 209, 36, 255);
                break;
            case ColorType.GREEN:
                ReturnColor = new Color32(89, 223, 40, 255);
                break;
            case ColorType.BLUE:
                ReturnColor = new Color32(0, 185, 227, 255);
                break;
            case ColorType.PURPLE:
                ReturnColor = new Color32(243, 97, 239, 255);
                break;
            case ColorType.ORANGE:
                ReturnColor = new Color32(255, 167, 9, 255);
                break;
            default:
                Debug.LogError("Color Index Out of Range. Color is " + color);
                break;
        }

        return ReturnColor;
    }

    /// <summary>
    /// Time is subtracted before the callback, so the first tick is already below the full length
    /// and the last tick can be zero or negative. The handle is cleared when the timer runs out.
    /// </summary>
    private IEnumerator Timer(float t, Action<float> everyFrame)
    {
        while (t > 0)
        {
            t -= Time.deltaTime;
            if (everyFrame != null)
                everyFrame(t);
            yield return null;
        }
        PlayTimerRoutine = null;
    }

    public void OnClickFever()
    {
    }

    /// <summary>
    /// Opens the pause popup only while the match is in its ready step.
    /// </summary>
    public void OnClickPause()
    {
        if (MatchManager.Instance.m_StepType == StepType.ST_Ready)
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.pausepop;
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    /// <summary>
    /// Undoes StartUI. Both timer events are unsubscribed whatever the mode, because removing a
    /// handler that was never added leaves a C# event unchanged.
    /// </summary>
    public override void EndUI()
    {
        if (isDestroyed)
            return;
        MyUI.SetCharacterColor(false);
        OpponentUI.SetCharacterColor(false);
        UIThreeMatch.EndUI();
        UIThreeMatch.gameObject.SetActive(false);
        foreach (GameObject go in UIThreeMatchObjects)
        {
            go.SetActive(true);
        }
        PVP_Manager.Instance.OnItemBurst -= OnItemBurst;
        PVP_Manager.Instance.OnStartGame -= OnStartGame;
        PVP_Manager.Instance.OnTurnCountChanged -= OnTurnCountChanged;
        PVP_Manager.Instance.OnMyTurn -= OnMyTurn;
        PVP_Manager.Instance.OpponentPVPData.OnDataChanged -= OnOpponentDataChanged;
        PVP_Manager.Instance.MyPVPData.OnDataChanged -= OnMyDataChanged;
        PVP_Manager.Instance.OnWaitingEndGame -= OnWaitingEndGame;
        PVP_Manager.Instance.RequestHandleDict[OpCodes.kComboUpdate] -= OnComboUpdate;
        PVP_Manager.Instance.OnTurnTimerStart -= OnPlayTimerStart;
        PVP_Manager.Instance.OnGameTimerStart -= OnPlayTimerStart;
    }

    /// <summary>
    /// Marks the screen as destroyed before base cleanup, so a later EndUI call does nothing.
    /// </summary>
    public override void OnDestroy()
    {
        isDestroyed = true;
        base.OnDestroy();
    }

}
