/*
 * Drives stage tutorials page by page. Tutorial_Start gathers the stage's pages within a page
 * range, and Tutorial_Set shows the next one: pooled masks over board cells and UI targets, a
 * finger hint, an arrow, the talk box and Next/Skip buttons. A page ends through Tutorial_End,
 * from a Next tap or from a board swap when it has two or more touch points. Tutorial_End slides
 * the talk box out, tears the page down with Tutorial_Init(true), waits for the board to settle
 * and shows the following page. Tutorial_Init with no argument ends the whole tutorial, and
 * item-cover unlocks for listed stages are applied around it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// UIPanel sorting orders of the tutorial message (CustomTutorial.SetDepth, whose default is
    /// 35); GameReward is the order of the tutorials the stage-result popup builds.
    /// </summary>
    public enum Message_Layer
    {
        GameReward = 40,
    }

    [HideInInspector]
    public static TutorialManager Instance;
    [HideInInspector]
    public MatchManager MatchMgr;

    /// <summary>
    /// Every page; looked up by m_Stage and m_Page.
    /// </summary>
    public List<TutorialInfo> List_TutoInfo;

    public TutorialInfo CurrentInfo;
    public GameObject Root;
    public UISprite Finger;
    public GameObject Arrow;
    public UISprite TalkBox;
    public GameObject Btn_Next;
    public GameObject Btn_Skip;

    public Transform Character;

    public GameObject PF_Mask;

    [HideInInspector]
    public bool isTutorial;
    /// <summary>
    /// Index of the next page to show in List_CurrentInfo; Tutorial_Set advances it, and a value at
    /// or past the list count ends the tutorial.
    /// </summary>
    [HideInInspector]
    public int CurrentInfoIndex;

    /// <summary>
    /// Pooled mask objects of the page on screen, handed back to ObjectPool on teardown.
    /// </summary>
    [HideInInspector]
    public List<GameObject> List_Mask;
    public System.Object seq_id;

    [HideInInspector]
    public List<TutorialInfo> List_CurrentInfo = new List<TutorialInfo>();
    /// <summary>
    /// Set once a page is shown so Tutorial_Init tears the UI down, and plays the item-cover
    /// effect, only when there is a page to remove.
    /// </summary>
    bool isDirty = false;
    // True from Tutorial_End until a page is set, so a second Next tap or swap in that time ends
    // the page only once; a new tutorial clears it too, should its end have been cut off.
    bool isEnding = false;

    /// <summary>
    /// Looping finger drag hint for pages with two or more touch points; killed on teardown.
    /// </summary>
    Sequence Finger_Seq;

    public void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// With pageinit false it ends the whole tutorial and drops the page list and index; with true
    /// (between pages) it keeps them. Either way the UI teardown below runs only if a page was set
    /// since the last one. currstage is read before CurrentInfo is cleared so the effect still
    /// targets the stage just shown.
    /// </summary>
    public void Tutorial_Init(bool pageinit = false)
    {
        var currstage = -1;
        if (CurrentInfo != null)
        {
            currstage = CurrentInfo.m_Stage;
        }

        if (!pageinit)
        {
            List_CurrentInfo.Clear();
            CurrentInfo = null;
            CurrentInfoIndex = 0;
            isTutorial = false;
        }

        if (!isDirty)
            return;

        // Removes the swap handler that multi-touch pages add, so later swaps don't end a page;
        // removing a handler that isn't attached does nothing.
        MatchManager.SwitchingApply -= Tutorial_End;
        Root.SetActive(false);

        Btn_Skip.SetActive(false);
        Btn_Next.SetActive(false);
        Arrow.transform.DOKill();
        Arrow.SetActive(false);
        Finger_Seq.Kill();
        Finger.gameObject.SetActive(false);

        for (int i = 0; i < List_Mask.Count; i++)
        {
            ObjectPool.Instance.Restore(List_Mask[i]);
        }

        List_Mask.Clear();

        // Runs on every teardown, between pages too, so a stage listed in
        // Config.tutorial_item_unlock_stage replays the unlock effect.
        SetItemCoverEffect(currstage);

        isDirty = false;
        Debug.Log("::::::::::::::::::::::::Tutorial Init ::::::::::::::::::::::::::::");
    }

    void SetItemCoverData(int stage)
    {
        ApplyItemCover(stage, true, false);
    }

    void SetItemCoverEffect(int stage)
    {
        ApplyItemCover(stage, false, true);
    }

    /// <summary>
    /// Position i in Config.tutorial_item_unlock_stage is the item slot. For each entry equal to
    /// stage, data saves "ItemCovers"+i as false and marks CashItemCover[i] true, and effect plays
    /// the UI's unlock for slot i. Example: with entries {5, 12}, stage 12 touches slot 1 only.
    /// </summary>
    void ApplyItemCover(int stage, bool data, bool effect)
    {
        for (int i = 0; i < Config.tutorial_item_unlock_stage.Length; i++)
        {
            if (stage == Config.tutorial_item_unlock_stage[i])
            {
                if (data)
                {
                    SecurityPlayerPrefs.SetBool("ItemCovers" + i, false);
                    if (GameManager.Instance != null)
                    {
                        GameManager.Instance.m_GameData.CashItemCover[i] = true;
                    }
                }

                if (effect)
                {
                    UI_ThreeMatch.Instance.TutorialCashItemInit(i);
                }

            }
        }
    }

    /// <summary>
    /// First page with that stage and page, or null if none.
    /// </summary>
    public TutorialInfo GetTutorialInfo(int stage, int page)
    {
        return List_TutoInfo.Find(find => find.m_Stage == stage && find.m_Page == page);
    }

    public void Tutorial_Stage_Init()
    {
        JellyMon.firstFullJellyMon = true;
    }

    /// <summary>
    /// Picks pages with start_page &lt;= m_Page &lt;= end_page, in List_TutoInfo order, not sorted
    /// by page. Item-cover data is saved before the lookup, so the unlock is kept even with no
    /// pages; then the effect plays at once and false is returned. CurrentInfoIndex isn't reset
    /// here, so it must be 0 as a full Tutorial_Init leaves it.
    /// </summary>
    public bool Tutorial_Start(int stage, int start_page = 0, int end_page = 10)
    {
        MatchMgr = MatchManager.Instance;

        SetItemCoverData(stage);

        List_CurrentInfo = List_TutoInfo.FindAll(find => find.m_Stage == stage && find.m_Page >= start_page && find.m_Page <= end_page);

        if (List_CurrentInfo.Count == 0)
        {
            SetItemCoverEffect(stage);
            return false;
        }

        Tutorial_Set(List_CurrentInfo);

        return true;
    }

    /// <summary>
    /// Shows list_info[CurrentInfoIndex] and advances the index, or ends the tutorial once past the
    /// end. Clearing isEnding first lets this page's own end run.
    /// </summary>
    public void Tutorial_Set(List<TutorialInfo> list_info)
    {
        isEnding = false;
        if (CurrentInfoIndex >= list_info.Count)
        {
            Tutorial_Init();

            return;
        }
        CurrentInfo = list_info[CurrentInfoIndex];
        CurrentInfoIndex++;
        isTutorial = true;
        Root.SetActive(true);

        Singleton<SoundManager>.Instance.PlayEffect("popup", false, 1);

        Character.gameObject.SetActive(CurrentInfo.CharacterPosition != TutorialCharacterPosition.None);
        // Character sits at x 212 for Right and -212 otherwise; it is hidden for None.
        Character.transform.localPosition = new Vector3(CurrentInfo.CharacterPosition == TutorialCharacterPosition.Right ? 212 : -212, 200, 0);


        // Talk box starts off screen at x -700 and slides to x 0 in 0.15 s.
        TalkBox.transform.localPosition = new Vector3(-700, Mathf.Clamp(CurrentInfo.m_TalkBox_Hight, -320, 320), 0);
        TalkBox.transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.OutSine);
        UILabel text = TalkBox.GetComponentInChildren<UILabel>();
        text.text = TableDataManager.Instance.GetLocalizeText(CurrentInfo.m_TextTableIndex);

        // 현재 클릭할수 있는 위치
        List<Vector3> List_Touch = new List<Vector3>();

        // 보드 위  마스크
        float Block_Size = 70.3f;
        // Worked example for cell (3, 2) with GameField at world (0, 0) and no addPos: x = 3*70.3
        // - 35.15 = 175.75, y = -2*70.3 - 35.15 = -175.75. That point is the mask's lower-left
        // corner, and rows go down as y grows.
        float Ref_X = (MatchMgr.GameField.transform.position.x) / 0.72f;
        float Ref_Y = (MatchMgr.GameField.transform.position.y) / 0.72f;
        float Block_Half = Block_Size / 2;
        for (int i = 0; i < CurrentInfo.List_MaskBoard.Count; i++)
        {
            UIMask block = ObjectPool.Instance.GetObject<UIMask>(PF_Mask, Root.transform);
            block.transform.localScale = Vector3.one;
            block.transform.localPosition = Vector3.zero;
            block.transform.localPosition += new Vector3(((int)CurrentInfo.List_MaskBoard[i].coordinate.x + Ref_X) * Block_Size - Block_Half + CurrentInfo.List_MaskBoard[i].addPos.x,
                (-(int)CurrentInfo.List_MaskBoard[i].coordinate.y + Ref_Y) * Block_Size - Block_Half + -CurrentInfo.List_MaskBoard[i].addPos.y, 0);

            block.size = new Vector2(Block_Size, Block_Size);
            block.Build();
            List_Mask.Add(block.gameObject);

            if (CurrentInfo.List_MaskBoard[i].touch)
            {
                var board_item = MatchMgr.GetBoard((int)CurrentInfo.List_MaskBoard[i].coordinate.x, (int)CurrentInfo.List_MaskBoard[i].coordinate.y);
                // Sets the touched item's z to Root's z minus 1. The touch point is the cell
                // centre (mask corner plus half a block), at z -10.
                board_item.m_Item.transform.position = new Vector3(board_item.m_Item.transform.position.x, board_item.m_Item.transform.position.y, Root.transform.position.z - 1);
                List_Touch.Add(block.transform.localPosition + new Vector3(Block_Half, Block_Half, -10));
            }
        }

        // 탭 마스크
        for (int i = 0; i < CurrentInfo.List_MaskTarget.Count; i++)
        {
            TutorialTarget target_obj = null;
            // Only ThreeMatch and Popup targets are looked up; WorldMap, CarPort and other types
            // leave target_obj null and end in the error log below.
            switch (CurrentInfo.List_MaskTarget[i].type)
            {
                case UIType.WorldMap:
                    break;
                case UIType.CarPort:
                    break;
                case UIType.ThreeMatch:
                    target_obj = UI_ThreeMatch.Instance.List_Tutorial_Target.Find(find => find.Stage == CurrentInfo.m_Stage && find.Page == CurrentInfo.m_Page && find.Index == CurrentInfo.List_MaskTarget[i].index);
                    break;
                case UIType.Popup:
                    target_obj = Popup_Manager.INSTANCE.List_Tutorial_Target.Find(find => find.Stage == CurrentInfo.m_Stage && find.Page == CurrentInfo.m_Page && find.Index == CurrentInfo.List_MaskTarget[i].index);
                    break;
                default:
                    break;
            }

            if (target_obj != null)
            {
                var target_transform = target_obj.Obj.transform;

                UIMask block = ObjectPool.Instance.GetObject<UIMask>(PF_Mask, Root.transform);
                block.transform.localScale = Vector3.one;
                // Mask goes to the target's world x, y at Root's z, then shifts by half its bound
                // so it is centred: bound (200, 80) shifts it by (-100, -40).
                block.transform.position = new Vector3(target_transform.position.x, target_transform.position.y, Root.transform.position.z);
                block.transform.localPosition += new Vector3(-CurrentInfo.List_MaskTarget[i].bound.x / 2, -CurrentInfo.List_MaskTarget[i].bound.y / 2, 0);
                block.size = new Vector2(CurrentInfo.List_MaskTarget[i].bound.x, CurrentInfo.List_MaskTarget[i].bound.y);
                block.Build();
                List_Mask.Add(block.gameObject);

                if (CurrentInfo.List_MaskTarget[i].touch)
                {
                    target_transform.position = new Vector3(target_transform.position.x, target_transform.position.y, Root.transform.position.z - 1);
                    // Touch point is the mask's centre at z -10, and the target's z is set to
                    // Root's z minus 1.
                    List_Touch.Add(block.transform.localPosition + new Vector3(CurrentInfo.List_MaskTarget[i].bound.x / 2, CurrentInfo.List_MaskTarget[i].bound.y / 2, -10));
                }

                if (CurrentInfo.List_MaskTarget[i].arrow)
                {
                    Arrow.SetActive(true);
                    // Arrow sits 50 units past the target's bottom edge (m_ArrowBottom, unrotated,
                    // bobbing down) or top edge (rotated 180°, bobbing up). It bobs 20 units over
                    // 0.4 s, looping until DOKill in teardown. With several arrow targets, the
                    // last one places the single Arrow.
                    float focus_dis = 50;
                    float delta_Value = 20;
                    if (CurrentInfo.m_ArrowBottom)
                    {
                        Arrow.transform.eulerAngles = Vector3.zero;
                        Arrow.transform.localPosition = block.transform.localPosition + new Vector3(CurrentInfo.List_MaskTarget[i].bound.x / 2, CurrentInfo.List_MaskTarget[i].bound.y / 2, 0);
                        Arrow.transform.localPosition = Arrow.transform.localPosition - new Vector3(0, CurrentInfo.List_MaskTarget[i].bound.y / 2 + focus_dis, 0);

                        Arrow.transform.DOLocalMoveY(Arrow.transform.localPosition.y - delta_Value, 0.4f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
                    }
                    else
                    {
                        Arrow.transform.eulerAngles = new Vector3(0, 0, 180);
                        Arrow.transform.localPosition = block.transform.localPosition + new Vector3(CurrentInfo.List_MaskTarget[i].bound.x / 2, CurrentInfo.List_MaskTarget[i].bound.y / 2, 0);
                        Arrow.transform.localPosition = Arrow.transform.localPosition + new Vector3(0, CurrentInfo.List_MaskTarget[i].bound.y / 2 + focus_dis, 0);

                        Arrow.transform.DOLocalMoveY(Arrow.transform.localPosition.y + delta_Value, 0.4f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
                    }
                }
            }
            else
            {
                Debug.LogError("타겟을 찾지 못했습니다.!!");
            }
        }

        // One touch point gets a still finger there. Two or more get a loop: the finger moves from
        // the first point to the second in 1 s, fades out over 0.2 s, then restarts at full
        // colour. Points past the second are not used.
        if (List_Touch.Count == 1)
        {
            Finger.gameObject.SetActive(true);
            Finger.transform.localPosition = List_Touch[0];
            // A drag page torn down mid-fade leaves the finger faded.
            Finger.color = Color.white;
        }
        else if (List_Touch.Count > 1)
        {
            Finger.gameObject.SetActive(true);
            Finger.transform.localPosition = List_Touch[0];
            Finger_Seq = DOTween.Sequence();
            Finger_Seq.AppendCallback(() =>
            {
                Finger.transform.localPosition = List_Touch[0];
                Finger.color = Color.white;
            });
            Finger_Seq.Append(Finger.transform.DOLocalMove(List_Touch[1], 1f).SetEase(Ease.Linear));
            Finger_Seq.Insert(1f, DOTween.ToAlpha(() => Finger.color, _color => Finger.color = _color, 0, 0.2f));
            Finger_Seq.SetLoops(-1, LoopType.Restart);
        }

        // One touch point: Next isn't shown and no swap handler is added. Two or more: the page
        // ends when MatchManager raises SwitchingApply. None: the Next button ends it.
        if (List_Touch.Count == 1)
        {

        }
        else if (List_Touch.Count > 0)
        {
            Btn_Next.SetActive(false);
            MatchManager.SwitchingApply += Tutorial_End;
        }
        else
        {
            Btn_Next.SetActive(true);

            SetBtnPosition(Btn_Next.transform, 0);

            // The index was already advanced, so equality means this is the last page, which gets
            // text 341 in place of 23.
            if (CurrentInfoIndex == list_info.Count)
            {
                Btn_Next.GetComponentInChildren<UILabel>().text = TableDataManager.Instance.GetLocalizeText(341);
            }
            else
            {
                Btn_Next.GetComponentInChildren<UILabel>().text = TableDataManager.Instance.GetLocalizeText(23);
            }
        }

        // Skip is always shown: at slot 1 (x -150) beside Next, or alone at slot 0 (x 120).
        Btn_Skip.SetActive(true);
        if (Btn_Next.activeSelf)
        {
            SetBtnPosition(Btn_Skip.transform, 1);
        }
        else
        {
            SetBtnPosition(Btn_Skip.transform, 0);
        }

        // Copies the page's colours into Board.List_Seed; a page with no seeds leaves the earlier
        // seeds and flag as they were.
        if (CurrentInfo.List_Seed.Count > 0)
        {
            Board.isTutorialSeed = true;

            Board.List_Seed.Clear();
            for (int i = 0; i < CurrentInfo.List_Seed.Count; i++)
            {
                Board.List_Seed.Add(CurrentInfo.List_Seed[i]);
            }
        }

        isDirty = true;
    }

    public void SetBtnPosition(Transform obj, int index)
    {
        if (index == 0)
        {
            obj.localPosition = new Vector3(120, -100, 0);
        }
        else
        {
            obj.localPosition = new Vector3(-150, -100, 0);
        }
    }

    public void Tutorial_End()
    {
        if (isEnding)
            return;
        isEnding = true;
        StartCoroutine(Co_Tutorial_End());
    }

    /// <summary>
    /// Slides the talk box down off screen in 0.1 s, waits 0.2 s and tears the page down, keeping
    /// the list and index. It then waits frame by frame until the board step is None. If the board
    /// reaches Clear first, the index becomes 99, which Tutorial_Set treats as past the end for any
    /// list of 99 pages or fewer, so the tutorial ends.
    /// </summary>
    IEnumerator Co_Tutorial_End()
    {
        TalkBox.transform.DOLocalMoveY(-800, 0.1f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        Tutorial_Init(true);
        // Tilemanager의 downcall과 매치 되는 타이밍이랑 겹치기 때문에 한프레임 늦게하던가 슬리브 0.05거는 방식도 될거 같음
        while (MatchMgr.m_StepType != StepType.None)
        {
            if (MatchMgr.m_StepType == StepType.Clear)
            {
                CurrentInfoIndex = 99;
                break;
            }

            yield return null;
        }

        Tutorial_Set(List_CurrentInfo);
    }

    /// <summary>
    /// Ends the page through the same guarded path a swap uses, so a double tap ends it once.
    /// </summary>
    public void OnClick_Next()
    {
        Tutorial_End();
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
    }

    /// <summary>
    /// Ends the whole tutorial at once, with no slide-out and no wait for the board.
    /// </summary>
    public void OnClick_Skip()
    {
        Tutorial_Init();
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
    }

}
