/*
 * Keeps a stack of open popups, each identified by its index in popup_list, and draws one shared
 * dimming background panel just under the topmost one. Callers set popup_index and call
 * Popup_Push, which picks a parent or child type and starts displaypop. That coroutine pushes the
 * index, blocks touch for a short delay, then activates the popup and runs its Init and open
 * sound. Popup_Pop closes the top entry, refreshes the popup now on top and runs close logic for
 * the one removed, while Update sends the Escape key to the top popup's BackClickPop or, with
 * nothing open, to a pause or quit popup. The remaining methods decide, on resume or after a
 * result, whether to show a full-screen ad or the pause popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popup_Manager : MonoBehaviour
{
    #region 싱글톤
    /// <summary>
    /// Cached reference, filled on the first INSTANCE access.
    /// </summary>
    private static Popup_Manager instance = null;

    public static Popup_Manager INSTANCE
    {
        get
        {
            // Searches the scene for a Popup_Manager the first time and caches it; if none exists
            // FindObjectOfType returns null, and every later access searches again until one is
            // found.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(Popup_Manager)) as Popup_Manager;
            }
            return instance;
        }
    }
    #endregion

    /// <summary>
    /// popup_list indices under the names the result and gateway popups use (see Popup_list).
    /// </summary>
    public enum Poup_List
    {
        Coin_mpty_Pop = 2,
        FoodTruck_getPop = 23,
        Character = 43,
    }

    /// <summary>
    /// popup_list indices the iOS Game Center code checks before showing its loading icon. This
    /// game has no stage-info or suggestion popup of its own: StageInfo is the stage gateway popup
    /// and Suggest names no popup.
    /// </summary>
    public enum Popup_List
    {
        StageInfo = 11,
        Quit = 13,
        Suggest = 49,
    }

    /// <summary>
    /// Shared dimming background whose UIPanel depth is moved to one below the popup on top, so it
    /// covers everything except that popup.
    /// </summary>
    public GameObject popup_bg;

    /// <summary>
    /// Every popup object, indexed by Popup_list values; popup_index, popup_stack entries and every
    /// case label below are positions in this list, so reordering it in the scene shifts which
    /// popup each index opens.
    /// </summary>
    public List<GameObject> popup_list = new List<GameObject>();

    /// <summary>
    /// Indices of the open popups, the latest on top; background depth, Escape handling and every
    /// "nothing open" check read this stack.
    /// </summary>
    public Stack<int> popup_stack = new Stack<int>();

    /// <summary>
    /// Input to Popup_Push and Popup_Push1; callers set it just before calling.
    /// </summary>
    public int popup_index;
    private int before_depth;

    /// <summary>
    /// Set by Popup_Push and read by displaypop to choose the opening delay.
    /// </summary>
    public PopUpType m_popuptype;
    public bool salechk;
    public bool rewardtruckpopupclose;
    /// <summary>
    /// Cleared when the shop popup closes.
    /// </summary>
    public bool shoppopchk;
    public List<TutorialTarget> List_Tutorial_Target;

    public int missioncnt = 1;

    /// <summary>
    /// Index of the last popup pushed, or -1; Popup_Push ignores a second request for the same
    /// index, so a double tap opens a popup once, and Init and Popup_Pop reset it to -1.
    /// </summary>
    public int beforeindex;

    /// <summary>
    /// Raised by AddFreePopSetting and lowered when the FreeMove_Ad popup closes.
    /// </summary>
    public bool addfree_popupchk;
    public bool add_displaychk;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Returns the manager to an empty state: every popup hidden, stack cleared, background
        // hidden. Start runs this before any push.
        for (int i = 0; i < popup_list.Count; i++)
        {
            popup_list[i].gameObject.SetActive(false);
        }
        beforeindex = -1;

        popup_stack.Clear();
        // Depth 5 is the resting value; displaypop and Popup_Pop move it relative to the popup on
        // top.
        popup_bg.GetComponent<UIPanel>().depth = 5;
        popup_bg.SetActive(false);
    }

    public void Popup_Push()
    {
        // Example: popup_index is ShopPop and the last push was also ShopPop, so this returns at
        // once; after a Popup_Pop beforeindex is -1 and the same push goes through.
        if (beforeindex == popup_index)
        {
            return;
        }
        else
        {
            beforeindex = popup_index;
            // Parent popups wait 0.2 s before showing and child popups wait one frame. An index in
            // neither list keeps the type left by the previous push.
            switch (popup_index)
            {
                case (int)Popup_list.Daily_Reward:
                case (int)Popup_list.OptionPop:
                case (int)Popup_list.ShopPop:
                case (int)Popup_list.special_gift:
                case (int)Popup_list.gamecenter_login:
                case (int)Popup_list.GateWay:
                case (int)Popup_list.GameQuit:
                case (int)Popup_list.stageclear:
                case (int)Popup_list.pausepop:
                case (int)Popup_list.gameresult:
                case (int)Popup_list.FoodTruckAlbum:
                case (int)Popup_list.specialmission:
                case (int)Popup_list.missionreward:
                case (int)Popup_list.LanguageOption:
                case (int)Popup_list.NoticeList:
                case (int)Popup_list.freereward:
                case (int)Popup_list.specialitem:
                case (int)Popup_list.specialitem2:
                case (int)Popup_list.share:

                    m_popuptype = PopUpType.parents;

                    break;
                case (int)Popup_list.Game_ResultPop:
                case (int)Popup_list.Game_OverPop:
                case (int)Popup_list.infodake:
                case (int)Popup_list.ChallengingMission:
                case (int)Popup_list.FreeMove_Ad:
                case (int)Popup_list.Rate:
                case (int)Popup_list.SuperSale:
                case (int)Popup_list.gameover:
                case (int)Popup_list.ItemBuy:
                case (int)Popup_list.FoodTruckInfo:
                case (int)Popup_list.FoodtruckSale:
                case (int)Popup_list.Truck_Album:
                case (int)Popup_list.FoodTruckGet:
                case (int)Popup_list.reward_truck:
                    m_popuptype = PopUpType.child;
                    break;
            }

            // Showing is deferred to a coroutine, so when this method returns the popup is not yet
            // on the stack or visible.
            StartCoroutine(displaypop(popup_index));
        }
    }

    IEnumerator displaypop(int index)
    {

        int current_index = index;

        popup_bg.GetComponent<UIPanel>().depth = 5;

        popup_stack.Push(current_index);

        // Peek straight after Push returns the new index, so the background goes one below the
        // popup being opened: a panel depth of 20 puts the background at 19.
        int bg_depth = popup_stack.Peek();

        //배경 깊이

        popup_bg.GetComponent<UIPanel>().depth = popup_list[bg_depth].GetComponent<UIPanel>().depth - 1;

        popup_bg.SetActive(true);

        // The second food truck tutorial step is shown without the dimming background.
        if (current_index == (int)Popup_list.FoodTruckTutorial2)
        {
            popup_bg.SetActive(false);
        }

        // Touch stays off during the delay, which also makes Update ignore Escape until the popup
        // is active.
        GameManager.Instance.m_isTouch = false;

        if (m_popuptype == PopUpType.parents)
        {
            yield return new WaitForSeconds(0.2f);
        }
        else
        {
            yield return null;
        }

        GameManager.Instance.m_isTouch = true;

        popup_list[current_index].gameObject.SetActive(true);

        Debug.Log("popup_index::::::::::::::::::::" + current_index);
        Debug.Log("popup_stack::::::::::::::::::::" + popup_stack.Count);

        //팝업에 대한 설정

        switch (current_index)
        {
            // Each case runs the popup's own Init and plays its open sound; stageclear and
            // gameresult play no sound, the two FoodTruckInfo detail entries only play a sound,
            // and an index with no case is shown without setup.
            case (int)Popup_list.Daily_Reward:
                popup_list[current_index].GetComponent<DailyRewardPop>().Init();
                SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.OptionPop:
                popup_list[current_index].GetComponent<OptionPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.ShopPop:
                popup_list[current_index].GetComponent<ShopPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.Game_OverPop:
                popup_list[current_index].GetComponent<GameOverPop>().Init();
                SoundManager.Instance.PlayEffect("gameover");
                break;
            case (int)Popup_list.infodake:
                popup_list[(int)Popup_list.infodake].GetComponent<GameinfoPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.ChallengingMission:
                popup_list[current_index].GetComponent<MissionPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FreeMove_Ad:
                popup_list[current_index].GetComponent<AD_Free>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.Rate:
                popup_list[current_index].GetComponent<Rate>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.special_gift:
                popup_list[current_index].GetComponent<Special_Gift>().Init();
                SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.gamecenter_login:
                popup_list[current_index].GetComponent<Game_Center>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.GateWay:
                popup_list[current_index].GetComponent<GateWayPop>().Init();
                 SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.SuperSale:
                popup_list[current_index].GetComponent<SuperSale>().Init();
                 SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.GameQuit:
                popup_list[current_index].GetComponent<GameQuitPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.gameover:
                popup_list[current_index].GetComponent<GameOverPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.ItemBuy:
                popup_list[current_index].GetComponent<ItemBuyPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.stageclear:
                popup_list[current_index].GetComponent<StageClearPop>().Init();
                break;
            case (int)Popup_list.pausepop:
                popup_list[current_index].GetComponent<PausePop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.gameresult:
                popup_list[current_index].GetComponent<GameResultPop>().Init();
                break;
            case (int)Popup_list.FoodTruckInfo:
                popup_list[current_index].GetComponent<TruckInfoPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodtruckSale:
                popup_list[current_index].GetComponent<FoodTruckSalePop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckAlbum:
                popup_list[current_index].GetComponent<TruckAlbumPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.Truck_Album:
                popup_list[current_index].GetComponent<TruckAlbumPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.reward_truck:
                popup_list[current_index].GetComponent<RewardtruckPop>().Init();
                SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.myBestTruck:
                popup_list[current_index].GetComponent<MyBestTruckPop>().Init();
                SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.specialmission:
                popup_list[current_index].GetComponent<SpecialMissionPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.missionreward:
                popup_list[current_index].GetComponent<MissionRewardPop>().Init();
                SoundManager.Instance.PlayEffect("reward");
                break;
            case (int)Popup_list.FoodTruckTutorial1:
                popup_list[current_index].GetComponent<FoodTruckTutorial1>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckTutorial2:
                popup_list[current_index].GetComponent<FoodTruckTutorial2>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckTutorial3:
                popup_list[current_index].GetComponent<FoodTruckTutorial3>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckTutorial4:
                popup_list[current_index].GetComponent<FoodTruckTutorial4>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.LanguageOption:
                popup_list[current_index].GetComponent<LanguagePop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.NoticeList:
                popup_list[current_index].GetComponent<NoticePop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.freereward:
                popup_list[current_index].GetComponent<FreeRewardPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.specialitem:
                popup_list[current_index].GetComponent<SpecialItemPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.specialitem2:
                popup_list[current_index].GetComponent<SpecialItemPop2>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.randomboxtruck:
                popup_list[current_index].GetComponent<RandomBoxTruckPop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.share:
                popup_list[current_index].GetComponent<SharePop>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckInfoDetail:
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.FoodTruckInfoEffect:
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.PurchaseCharacter:
                popup_list[current_index].GetComponent<UI_PurchaseCharacter>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.ADPresent:
                popup_list[current_index].GetComponent<UI_ADPresent>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.OneButton:
                popup_list[current_index].GetComponent<OneButtonPopup>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
            case (int)Popup_list.OneButton2:
                popup_list[current_index].GetComponent<OneButtonPopup>().Init();
                SoundManager.Instance.PlayEffect("popup");
                break;
        }
    }

    public void Popup_Push1()
    {
        // Opens popup_list[popup_index] at once, with no delay, type choice, touch block, Init,
        // sound or beforeindex check. The background takes the depth of the popup that was on top
        // before this push, not one below the new one; with an empty stack its depth is left as it
        // was.
        if (popup_stack.Count > 0)
        {
            int bg_depth = popup_stack.Peek();

            popup_bg.GetComponent<UIPanel>().depth = popup_list[bg_depth].GetComponent<UIPanel>().depth;
        }

        popup_list[popup_index].gameObject.SetActive(true);

        popup_stack.Push(popup_index);

        popup_bg.SetActive(true);
    }

    public bool isPopupAlive(int index)
    {
        // True only when the index is on the stack and its object is active in the hierarchy; a
        // parent popup still in displaypop's 0.2 s delay is not on the stack yet.
        return popup_stack.Contains(index) && popup_list[index].gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Closes the top popup, refreshes the one shown below it, then runs the close logic of the
    /// popup just closed.
    /// </summary>
    public void Popup_Pop()
    {
        SoundManager.Instance.PlayEffect("button_click");
        // Stays 0 when nothing is left on the stack, and the refresh switch below then runs with
        // 0.
        int Showindex = 0;
        // Stays -1 when nothing was open, so no close logic runs.
        int index = -1;
        // Cleared so the same popup can be pushed again right after it closes.
        beforeindex = -1;
        if (popup_stack.Count > 0)
        {
            index = popup_stack.Pop();

            // Hidden at once; its close logic runs at the end of this method, after the popup
            // below is refreshed.
            popup_list[index].gameObject.SetActive(false);

            if (popup_stack.Count > 0)
            {
                Showindex = popup_stack.Peek();

                // Example: the popup now on top has depth 30, so the background moves to 29.
                popup_bg.GetComponent<UIPanel>().depth = popup_list[Showindex].GetComponent<UIPanel>().depth - 1;
            }
            else
            {
                beforeindex = -1;
                popup_bg.SetActive(false);
            }
        }
        else if (popup_stack.Count <= 0)
        {
            beforeindex = -1;
            popup_bg.SetActive(false);
            // A close with nothing open hides the background and, outside the match screen, opens
            // the quit popup; index stays -1 so no close logic follows.
            if (GameManager.EqualCurrentGameState(GAMESTATE.ThreeMatch) == false)
            {
                popup_index = (int)Popup_list.GameQuit;

                // Popup_Push starts displaypop, which pushes GameQuit on a later frame, so the
                // stack is still empty when this method ends.
                Popup_Push();
            }
        }

       

        // Refreshes the popup now on top: gateway and game over popups reread their gold, and the
        // option popup is initialised again.
        switch (Showindex)
        {
            case (int)Popup_list.GateWay:
                popup_list[(int)Popup_list.GateWay].GetComponent<GateWayPop>().MyGoldSetting();
                break;
            case (int)Popup_list.Game_OverPop:
                popup_list[(int)Popup_list.Game_OverPop].GetComponent<GameOverPop>().UpdateGold();
                break;
            case (int)Popup_list.OptionPop:
                popup_list[(int)Popup_list.OptionPop].GetComponent<OptionPop>().Init();
                break;
            case (int)Popup_list.reward_truck:
                // The result popup's play button is shown only while something is still open and
                // gameresultchk is false.
                if (popup_stack.Count > 0 && GameManager.Instance.gameresultchk == false)
                {
                    popup_list[(int)Popup_list.Game_ResultPop].GetComponent<GameResultPop>().playbuttondisplay();
                }
                break;
        }

        switch (index)
        {
            case (int)Popup_list.Daily_Reward:

                // The daily reward is granted here unless m_adsRewardchk is set; the flag is
                // cleared either way, so it affects one close only.
                if (GameManager.Instance.m_adsRewardchk == false)
                {
                    MyInfoSetting();
                    TimeManager.Instance.DailySetting();
                }
                GameManager.Instance.m_adsRewardchk = false;
                break;
            case (int)Popup_list.OptionPop:

                // Coupon gold is added to the world map total once, then the flag is dropped.
                if (GameManager.Instance.m_coupongoldechk)
                {
                    WorldMapUI.instance.GoldSetting(GameManager.Instance.m_coupongold);
                }
                GameManager.Instance.m_coupongoldechk = false;
                break;
            case (int)Popup_list.ShopPop:
                shoppopchk = false;
                break;
            // Closing the ad-free offer lowers its request flag and, after a new stage clear,
            // applies the pending reward stars; Rate does the same after clearing m_ratepopchk.
            case (int)Popup_list.FreeMove_Ad:
                instance.addfree_popupchk = false;
                if (GameManager.Instance.newstageclear)
                {
                    StageItemManager.Instance.StageStarSetting(StageItemManager.Instance.rewardstar);
                }
                break;
            case (int)Popup_list.Rate:
                GameManager.Instance.m_ratepopchk = false;
                if (GameManager.Instance.newstageclear)
                {
                    StageItemManager.Instance.StageStarSetting(StageItemManager.Instance.rewardstar);
                }
                break;
            case (int)Popup_list.special_gift:
                // Touch stays disabled after the special gift closes, while the world map's daily
                // reward gold is shown.
                GameManager.Instance.m_isTouch = false;
                WorldMapUI.instance.dailyrewardgold.gameObject.SetActive(true);
                break;
            case (int)Popup_list.reward_truck:
                if (popup_stack.Count > 0 && GameManager.Instance.gameresultchk == false)
                {
                    popup_list[(int)Popup_list.Game_ResultPop].GetComponent<GameResultPop>().playbuttondisplay();
                }
                break;
            case (int)Popup_list.NoticeList:
                // Runs only at TotalnowStage 29 and only the first time: the flag is saved before
                // WorldmapStart, so later closes skip this.
                if (StageItemManager.Instance.TotalnowStage == 29)
                {
                    if (GameManager.Instance.m_specialPopchk == false)
                    {
                        GameManager.Instance.m_specialPopchk = true;
                        SecurityPlayerPrefs.SetBool("SpecialPopchk", GameManager.Instance.m_specialPopchk);

                        WorldMapUI.instance.WorldmapStart();
                    }
                }

                break;
        }
    }


    /// <summary>
    /// 데일리 리워드 셋팅
    /// </summary>
    public void MyInfoSetting()
    {
        // Reads the reward the daily popup holds. Type 0 adds DailyRewardcnt gold; type 1 adds it
        // to one item count and saves that count under "MyItem" plus the item type, so itemtype 3,
        // count 2 and 5 owned gives 7 saved as MyItem3; type 2 only logs; any other type grants
        // nothing.
        DailyRewardPop dailyreward = popup_list[(int)Popup_list.Daily_Reward].GetComponent<DailyRewardPop>();

        if (dailyreward.DailyRewardtype == 0)
        {
            int plusgold = dailyreward.DailyRewardcnt;

            WorldMapUI.instance.GoldSetting(plusgold);
        }
        else if(dailyreward.DailyRewardtype == 1)
        {
            int itemtype = dailyreward.itemtype;

            GameManager.Instance.m_GameData.MyItemCnt[itemtype] += dailyreward.DailyRewardcnt;
            SecurityPlayerPrefs.SetInt("MyItem" + itemtype, GameManager.Instance.m_GameData.MyItemCnt[itemtype]);

            WorldMapUI.instance.NextMovechk();
        }
        else if(dailyreward.DailyRewardtype == 2)
        {
            Debug.Log("Food truck Free Use:::::::::::::::::");
            WorldMapUI.instance.NextMovechk();
        }
    }

    public void AddFreePopSetting()
    {
        // Below stage 10 no ad-related popup or ad is offered; the same gate appears in each
        // method below.
        if (StageItemManager.Instance.TotalnowStage < 10)
        {
            return;
        }

        if (GameManager.Instance.m_GameData.AdsFreeChk == false
            && GameManager.Instance.m_addfreedisplaychk)
        {
            // The ad-free offer is flagged only at the second and fourth full-screen ad count and
            // while it has been shown fewer than 8 times; this method never lowers the flag.
            if (GameManager.Instance.m_fulladdisplaycnt == 2 || GameManager.Instance.m_fulladdisplaycnt == 4)
            {
                if (GameManager.Instance.m_GameData.AdsFreeDisplayCnt < 8)
                {
                   addfree_popupchk =  true;
                }
            }
        }
    }

    public void OnResumePauseChk()
    {
        // Returning from a free-move ad or from the rating page only restarts the ad timer and
        // consumes its flag; no pause popup or ad follows.
        if (GameManager.Instance.freemovechk)
        {
            GameManager.Instance.ResumeAdsTimechk();
            GameManager.Instance.freemovechk = false;
            return;
        }
        else if (GameManager.Instance.m_ratechk)
        {
            GameManager.Instance.ResumeAdsTimechk();
            GameManager.Instance.m_ratechk = false;
            return;
        }

        // In a match, resume opens the pause popup only outside tutorials, outside bonus time,
        // clear and fail states, and only when no popup is already open.
        if (GameManager.EqualCurrentGameState(GAMESTATE.ThreeMatch))
        {
            if (TutorialManager.Instance.isTutorial == false)
            {
                if (MatchManager.Instance.m_MatchState != MatchState.BonusTime
                    && MatchManager.Instance.m_MatchState != MatchState.GameClear
                    && MatchManager.Instance.m_MatchState != MatchState.GameFail)
                {
                    if (INSTANCE.popup_stack.Count <= 0)
                    {
                        INSTANCE.popup_index = (int)Popup_list.pausepop;
                        INSTANCE.Popup_Push();
                        GameManager.Instance.OnResumechk = true;
                    }
                }
            }
        }
        else
        {
            if (StageItemManager.Instance.TotalnowStage < 10)
            {
                return;
            }

            // Elsewhere one full-screen ad is shown when the game is not ad-free, the display flag
            // is up and no popup is open; the flag is lowered before showing so one raise gives
            // one ad, and the counter feeds AddFreePopSetting's check for 2 and 4.
            if (GameManager.Instance.m_GameData.AdsFreeChk == false
                && GameManager.Instance.m_add_displaychk
                && INSTANCE.popup_stack.Count <= 0)
            {

                //popup 관련 숫자 셋팅

                GameManager.Instance.m_fulladdisplaycnt++;

                GameManager.Instance.m_add_displaychk = false;

                GameManager.Instance.ResumeAdsTimechk();

                AdMob_Manager.Instance.AdMob_FullAd_Show();

            }
        }
    }

    public void ResumeAdsChk()
    {
        // Works like the non-match branch of OnResumePauseChk, but it ignores m_ratechk and does
        // not require the popup stack to be empty.
        if (GameManager.Instance.freemovechk)
        {
            GameManager.Instance.ResumeAdsTimechk();
            GameManager.Instance.freemovechk = false;
            return;
        }

        if (StageItemManager.Instance.TotalnowStage < 10)
        {
            return;
        }

        if (GameManager.Instance.m_GameData.AdsFreeChk == false
            && GameManager.Instance.m_add_displaychk)
        {
            //popup 관련 숫자 셋팅

            GameManager.Instance.m_fulladdisplaycnt++;

            GameManager.Instance.m_add_displaychk = false;

            GameManager.Instance.ResumeAdsTimechk();

            AdMob_Manager.Instance.AdMob_FullAd_Show();

        }
    }

    public bool addisplaychk()
    {
        // True only from stage 10 on, while ads are not removed and the result-screen ad flag is
        // up.
        if (StageItemManager.Instance.TotalnowStage < 10)
        {
            return false;
        }
       
        if (GameManager.Instance.m_GameData.AdsFreeChk == false
            && GameManager.Instance.m_gameresult_add_displaychk)
        {
            return true;            
        }

        return false;
    }

    public void adddisplaysetting()
    {
        // The result flag is cleared before the ad is shown, so a second call shows nothing until
        // the flag is raised again.
        if (addisplaychk())
        {
            GameManager.Instance.m_gameresult_add_displaychk = false;
            GameManager.Instance.m_fulladdisplaycnt++;

            GameManager.Instance.GameResultAddChk();

            AdMob_Manager.Instance.AdMob_FullAd_Show();
        }
    }

    void Update()
    {
        // Escape first skips an active tutorial; otherwise it does nothing while touch is
        // disabled, such as during displaypop's opening delay.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (TutorialManager.Instance.isTutorial)
            {
                TutorialManager.Instance.OnClick_Skip();
            }
            else if (GameManager.Instance.m_isTouch)
            {
                // Every popup that can reach the top of the stack needs a BackClickPop component,
                // since GetComponent returns null here otherwise.
                if (popup_stack.Count > 0)
                {
                    if (GameManager.EqualCurrentGameState(GAMESTATE.CarPort))
                    {
                        // In the car port during play or after a result, Escape on the result
                        // popup leaves for the world map instead of calling its back handler.
                        if (GameManager.Instance.playstatechk || GameManager.Instance.gameresultchk)
                        {
                            int index = popup_stack.Peek();
                            if (index != (int)Popup_list.gameresult)
                            {
                                popup_list[index].GetComponent<BackClickPop>().BackButtonClick();
                            }

                            if (index == (int)Popup_list.gameresult)
                            {

                                UI_CarPort.Instance.MoveToWorldMap();
                            }
                        }
                        else
                        {
                            int index = popup_stack.Peek();
                            popup_list[index].GetComponent<BackClickPop>().BackButtonClick();
                        }
                    }
                    else
                    {
                        int index = popup_stack.Peek();
                        popup_list[index].GetComponent<BackClickPop>().BackButtonClick();
                    }
                }
                else if (popup_stack.Count <= 0)
                {
                    // With nothing open, the car port goes to the world map, the match opens pause
                    // only while waiting for input or after a clear, and the world map asks to
                    // quit.
                    switch (GameManager.Instance.m_CrruntUI.m_GameState)
                    {
                        case GAMESTATE.CarPort:

                            UI_CarPort.Instance.MoveToWorldMap();

                            break;
                        case GAMESTATE.ThreeMatch:
                            if (MatchManager.Instance.m_StepType == StepType.Wait)
                            {
                                popup_index = (int)Popup_list.pausepop;
                                Popup_Push();
                            }
                            else if (MatchManager.Instance.m_MatchState == MatchState.GameClear)
                            {
                                popup_index = (int)Popup_list.pausepop;
                                Popup_Push();
                            }
                            break;
                        case GAMESTATE.WorldMap:
                            popup_index = (int)Popup_list.GameQuit;
                            Popup_Push();
                            break;
                    }
                }
            }
        }
    }
}
