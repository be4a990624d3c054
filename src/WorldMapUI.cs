/*
 * Drives the world map lobby UI: it toggles groups of objects between the Stage and PVP views,
 * animates the gold counter after a reward, runs the free-coin rewarded ad button and opens popups
 * through Popup_Manager. Changing the view also changes event subscriptions: the PVP view listens
 * to the stamina timer, and the Stage view listens to the current-stage marker. Gold rewards go
 * through GoldSetting, which adds the gold and blocks touch; a separate animation then calls
 * AddMyGold, whose count-up coroutine enables touch again and runs NextMovechk. Most handlers
 * ignore input while GameManager.m_isTouch is false.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class WorldMapUI : MonoBehaviour {

    public static WorldMapUI instance;

    Dictionary<WorldMapState, List<GameObject>> m_InternalUIDict;
    /// <summary>
    /// Built on first access from InternalUIList; a later entry with the same Type replaces an
    /// earlier one, and changes to the list after this first build are not seen.
    /// </summary>
    Dictionary<WorldMapState, List<GameObject>> InternalUIDict { get {
            if(m_InternalUIDict == null)
            {
                m_InternalUIDict = new Dictionary<WorldMapState, List<GameObject>>(new WorldMapStateComparer());
                foreach (var internalUI in InternalUIList)
                {
                    m_InternalUIDict[internalUI.Type] = internalUI.Objects.ToList();
                }
            }
            return m_InternalUIDict;
        } }

    [HeaderAttribute("")]
    [SerializeField]
    GameObject StageSwitchButton;
    [SerializeField]
    GameObject StageSwitchBlock;

    [SerializeField]
    GameObject PVPBlock;

    [HeaderAttribute("")]
    [SerializeField]
    private List<WorldMapInternalUI> InternalUIList = new List<WorldMapInternalUI>();

    public UILabel MyGold_Stage;
    public UILabel MyGold_PVP;
    public UILabel MyStar;
    public UILabel MyStemina;
    public UILabel SteminaRefillTimer;
    public GameObject MyPosition;

    [HeaderAttribute("")]
    public int addmoney = 0;
    public Color orgColor;
    public int nowMoney;

    public UISprite dailyrewardgold;
    public UISprite goldplus;
    public UISprite supersaleicon;
    public UILabel supersaletime;
    public UILabel missiontime;
    public UISprite missionicon;
    public UISprite freecoin;
    public UILabel freecointime;
    int movegab;
    public UISprite freecoineffect;
    public UISprite mytruckpostion;
    public UISprite package1;
    public UISprite package2;
    public UISprite Share_icon;
    [SerializeField]
    UISprite Icon;
    [SerializeField]
    UISprite Icon_2;

    /// <summary>
    /// Selects which banner MoreGameClick hides and CancelMoreGame restores; it is reset to false
    /// after each restore.
    /// </summary>
    public bool isMediumAds = false;
    
    public GameObject cheatButton;
    
    /// <summary>
    /// The stored character index is zero-based and the sprite name one-based, so index 2 gives
    /// popup_character_3_1.
    /// </summary>
    public void UpdateIcon()
    {
        var timg = string.Format("popup_character_{0}_1", SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0) + 1);

        Icon.spriteName = timg;
        Icon_2.spriteName = timg;
    }

    void Awake()
    {
        instance = this;

        UpdateIcon();

        // Starting in the Stage view hides the PVP objects and subscribes the stage-position
        // marker.
        SetWorldMapUIState(WorldMapState.Stage);
    }

    /// <summary>
    /// At most one star update runs: the first branch needs newstageclear true and the second needs
    /// it false. The stage switch button is unlocked once TotalnowStage reaches 20.
    /// </summary>
    public void WorldmapStart()
    {
        if (!GameManager.Instance.dailyrewardchk && !Popup_Manager.INSTANCE.addfree_popupchk) {
            if (GameManager.Instance.newstageclear) {
                StageItemManager.Instance.StageStarSetting(StageItemManager.Instance.rewardstar);
            }
        }

        if (StageItemManager.Instance.stagestarchange && !GameManager.Instance.newstageclear) {
            StageItemManager.Instance.StageStarSetting(StageItemManager.Instance.rewardstar);
        }

        StageItemManager.Instance.stagestarchange = false;

        if (StageItemManager.Instance.TotalnowStage >= 20) {
            StageSwitchButton.SetActive(true);
            StageSwitchBlock.SetActive(false);
        }
        else {
            StageSwitchButton.SetActive(false);
            StageSwitchBlock.SetActive(true);
        }

        cheatButton.SetActive(GameManager.Instance.isCheatModeOn);
    }

    void FreeCoinAnimationStop(bool isStop)
    {
        freecoin.GetComponent<Animator>().SetBool("IDLE_STOP", isStop);
        freecoin.GetComponent<Animator>().SetBool("IDLE_ANI", !isStop);
        freecoineffect.gameObject.SetActive(!isStop);
    }

    /// <summary>
    /// A ready ad plus an active cooldown shows the timer, a ready ad with no cooldown enables the
    /// animated button, and no ready ad only stops the animation.
    /// </summary>
    public void FreeCoinSetting()
    {
        if (ADManager.Instance.isADReady(ADManager.ADType.Reward))
        {
            if (TimeManager.Instance.isFreeCoinCoolTime)
            {
                FreeCoinAnimationStop(true);
                freecointime.gameObject.SetActive(true);
            }
            else
            {
                freecoindisplay();
            }
        }
        else
        {
            FreeCoinAnimationStop(true);
        }
    }

    public void VideoRewardResultSetting() {
        TimeManager.Instance.isFreeCoinCoolTime = true;
        FreeCoinAnimationStop(true);
        freecointime.gameObject.SetActive(true);
    }

    /// <summary>
    /// The cooldown and reward come from the free-reward table entry at the player's current index.
    /// Type 0 grants gold, type 1 opens the daily reward popup with m_adsRewardchk set, and any
    /// other type only sets the cooldown.
    /// </summary>
    public void UnityAdsRewardResult() {
        GameManager.Instance.m_adsRewardchk = false;

        var cooltime = TableDataManager.Instance.m_FreeRewardlist[GameManager.Instance.m_GameData.FreeRewardnowindex].cooltime;

        // An expiry in local-time ticks, for example a cooltime of 300 puts it five minutes ahead;
        // it is saved to prefs under FreeCoinTime at the end.
        long cool = System.DateTime.Now.AddSeconds(cooltime).Ticks;

        TimeManager.Instance.m_freecointime = cool;
        string timer = TimeManager.Instance.RefreshTimer(TimeManager.Instance.m_freecointime, 3);

        instance.freecointimedisplay(timer);

        Popup_Manager.INSTANCE.popup_list[(int)Popup_list.ShopPop].GetComponent<ShopPop>().freecointimedisplay(timer);

        switch (TableDataManager.Instance.m_FreeRewardlist[GameManager.Instance.m_GameData.FreeRewardnowindex].type) {
            case 0:
                GoldSetting(TableDataManager.Instance.m_FreeRewardlist[GameManager.Instance.m_GameData.FreeRewardnowindex].reward);
                break;
            case 1:
                GameManager.Instance.m_adsRewardchk = true;
                Popup_Manager.INSTANCE.popup_index = (int)Popup_list.Daily_Reward;

                Popup_Manager.INSTANCE.Popup_Push();
                break;
        }

        SecurityPlayerPrefs.SetLong("FreeCoinTime", TimeManager.Instance.m_freecointime);
    }

    public void freecoindisplay()
    {
        FreeCoinAnimationStop(false);
        freecointime.gameObject.SetActive(false);
    }
    public void freecoinclick() {

        if (!GameManager.Instance.m_isTouch)
            return;

        // A ready ad during the cooldown falls through both branches, so the tap does nothing.
        if (ADManager.Instance.isADReady(ADManager.ADType.Reward) && !TimeManager.Instance.isFreeCoinCoolTime)
        {
            ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Lobby", (bool isSuccess, string msg) =>
            {
                // A failed or skipped video grants nothing and starts no cooldown.
                if (!isSuccess) return;

                GameManager.Instance.m_adsRewardchk = false;

                VideoRewardResultSetting();

                UnityAdsRewardResult();
            });
        }

        else if (!ADManager.Instance.isADReady(ADManager.ADType.Reward))
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.NoticeList;
            Popup_Manager.INSTANCE.popup_list[(int)Popup_list.NoticeList].GetComponent<NoticePop>().notice_setting(TableDataManager.Instance.GetLocalizeText(199), null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    public void freecoinlistclick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.freereward;

        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void freecointimedisplay(string time) {
        freecointime.text = time;
    }

    void OnTotalNowStageVisible(bool isVisible)
    {
        if (MyPosition.activeSelf != isVisible) MyPosition.SetActive(isVisible);
    }
    
    public void saletimedisplay(string time) {
        supersaletime.text = time;
    }

    public void missiontimedisplay(string time) {
        missiontime.text = time;
    }

    /// <summary>
    /// GoldSetting has already added the reward to MyGold, so the count starts at MyGold minus
    /// addmoney and rises toward MyGold; the font is enlarged while it counts.
    /// </summary>
    public void AddMyGold()
    {
        dailyrewardgold.gameObject.SetActive(false);

        orgColor = MyGold_Stage.color;

        MyGold_Stage.fontSize = 40;
        MyGold_PVP.fontSize = 40;

        nowMoney = GameManager.Instance.m_GameData.MyGold - addmoney;

        SoundManager.Instance.PlayEffect("coin", false, 1.0f);

        movegab = CountUpStep(addmoney);

        StartCoroutine(moneyadd());
    }

    /// <summary>
    /// Picks the amount added per frame. Example: 300 gives 50, so six frames; 5000 gives 200 and
    /// 5001 gives 1000. Zero or negative input gives 20.
    /// </summary>
    public static int CountUpStep(int addmoney)
    {
        int movegab = 1;

        if (addmoney < 100)
            movegab = 20;

        else if (addmoney >= 100 && addmoney < 500)
            movegab = 50;

        else if (addmoney >= 500 && addmoney <= 5000)
            movegab = 200;

        else if (addmoney > 5000 && addmoney < 50000)
            movegab = 1000;

        else if (addmoney >= 50000 && addmoney < 500000)
            movegab = 10000;

        else
            movegab = 50000;

        return movegab;
    }

    /// <summary>
    /// The last step can pass the target, for example 30 with a step of 20 shows 40 on the second
    /// frame; the exact MyGold text written after the loop replaces it. Touch is enabled again only
    /// here.
    /// </summary>
    IEnumerator moneyadd()
    {
        while (addmoney > 0)
        {
            nowMoney += movegab;

            addmoney -= movegab;

            MyGold_Stage.text = nowMoney.ToString();
            MyGold_PVP.text = nowMoney.ToString();

            yield return null;
        }

        yield return null;

        MyGold_Stage.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
        MyGold_PVP.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");

        MyGold_Stage.fontSize = 30;
        MyGold_PVP.fontSize = 30;

        MyGold_Stage.color = orgColor;
        MyGold_PVP.color = orgColor;

        GameManager.Instance.m_isTouch = true;
        
        NextMovechk();
    }

    /// <summary>
    /// Clears each pending flag before acting on it, so each pending step runs once.
    /// </summary>
    public void NextMovechk() {
        if (StageItemManager.Instance.goldboxchk) {
            StageItemManager.Instance.goldboxchk = false;

            StageItemManager.Instance.NextStageDataUpdate();
        }

        if (GameManager.Instance.dailyrewardchk) {
            GameManager.Instance.dailyrewardchk = false;

            if (GameManager.Instance.newstageclear) {
                StageItemManager.Instance.StageStarSetting(StageItemManager.Instance.rewardstar);
            }
        }
    }

    public void goldplusclick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        SoundManager.Instance.PlayEffect("button_click", false, 1.0f);

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ShopPop;

        Popup_Manager.INSTANCE.Popup_Push();

        goldplus.GetComponent<ButtonAniManager>().Init();
    }
    
    public void OptionClick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        SoundManager.Instance.PlayEffect("button_click", false, 1.0f);

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.OptionPop;

        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void MissionIconClick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        SoundManager.Instance.PlayEffect("button_click", false, 1.0f);

        if (GameManager.Instance.m_GameData.NowMissionLevel < 5) {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.specialmission;
            Popup_Manager.INSTANCE.Popup_Push();
        }
        else if (GameManager.Instance.m_GameData.NowMissionLevel == 5) {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.missionreward;

            Popup_Manager.INSTANCE.Popup_Push();
        }

        missionicon.GetComponent<ButtonAniManager>().Init();
    }

    public void GoldRefresh()
    {
        MyGold_Stage.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
        MyGold_PVP.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
    }

    public void StarReFresh()
    {
        MyStar.text = GameManager.Instance.m_GameData.MyStar.ToString("N0");
    }

	public void SteminaReFresh()
	{
		MyStemina.text = GameManager.Instance.m_GameData.PVPStemina.ToString("N0");
	}

    /// <summary>
    /// MyGold is changed and saved right away; only the display waits. On the world map, touch is
    /// blocked and the reward-gold object is shown, and dailyrewardgoldani later starts AddMyGold
    /// from its animation end.
    /// </summary>
    public void GoldSetting(int rewardmoney) {
        nowMoney = GameManager.Instance.m_GameData.MyGold;

        GameManager.Instance.m_GameData.MyGold += rewardmoney;
        addmoney = rewardmoney;

        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

        if (GameManager.EqualCurrentGameState(GAMESTATE.WorldMap)) {
            GameManager.Instance.m_isTouch = false;
            dailyrewardgold.gameObject.SetActive(true);
        }
    }

    public void openCarPort() {
        if (!GameManager.Instance.m_isTouch)
        {
            return;
        }

        Debug.Log("openCarPort:::::::::::::::::");

        SoundManager.Instance.PlayEffect("button_click", false, 1.0f);

        // newstageclear is cleared when leaving, so WorldmapStart will not apply the new-clear
        // star update on return.
        GameManager.Instance.SetGameState(GAMESTATE.CarPort);
        GameManager.Instance.newstageclear = false;

        CarPortManager.Instance.SuperSaleIcon.gameObject.SetActive(false);
    }

    public void PackageiconClick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.specialitem;

        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void SuperSaleIconClick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.SuperSale;

        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void MoreGameClick() {
        if (!GameManager.Instance.m_isTouch)
            return;

        try {
            Native_Brige.CallMoreGame();

            // Players with AdsFreeChk set get no banner hidden here or shown again in
            // CancelMoreGame.
            if (!GameManager.Instance.m_GameData.AdsFreeChk) {
                if (isMediumAds) {
                    AdMob_Manager.Instance.AdMob_Medium_Hide();
                }
                else {
                    AdMob_Manager.Instance.AdMob_Banner_Hide();
                }
            }
        }
        catch (Exception) {
            throw;
        }
    }

    public void CancelMoreGame() {
        if (!GameManager.Instance.m_GameData.AdsFreeChk) {
            if (isMediumAds) {
                AdMob_Manager.Instance.AdMob_Medium_Show();
            }
            else {
                AdMob_Manager.Instance.AdMob_Banner_Show();
            }
        }

        isMediumAds = false;
    }

    public void ShareClick()
    {
        if (!GameManager.Instance.m_isTouch)
            return;

        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.share;

        Popup_Manager.INSTANCE.Popup_Push();
    }


    public WorldMapState WorldMapUIState { get; private set; }

    public void SetMainStateToPVP()
    {
        GoogleAnalytics_Manager.Instance.LogEvent_PVP("Lobby", "MoveToPVP", 1);

        SetWorldMapUIState(WorldMapState.PVP);
    }

    public void SetMainStateToStage()
    {
        SetWorldMapUIState(WorldMapState.Stage);
    }

    /// <summary>
    /// Each view detaches the other view's handler as it attaches its own; removing a handler that
    /// was never attached has no effect on a C# event. An unmatched state only logs, and
    /// WorldMapUIState keeps its old value.
    /// </summary>
    private void SetWorldMapUIState(WorldMapState current)
    {
        switch (current)
        {
            case WorldMapState.PVP:
                SetActivateGameObjects(WorldMapState.Stage, false);
                SetActivateGameObjects(WorldMapState.PVP, true);

                TimeManager.Instance.SteminaTimeDisPlay += OnSteminaTimeChanged;
                StageItemManager.Instance.OnTotalNowStageVisible -= OnTotalNowStageVisible;
                CheckSteminaTime();

                break;

            case WorldMapState.Stage:
                SetActivateGameObjects(WorldMapState.PVP, false);
                SetActivateGameObjects(WorldMapState.Stage, true);

                TimeManager.Instance.SteminaTimeDisPlay -= OnSteminaTimeChanged;
                StageItemManager.Instance.OnTotalNowStageVisible += OnTotalNowStageVisible;
                break;

            default:
                Debug.LogWarningFormat("[{0}].SetWorldmapUIState.Current is Not matched. current is {1}", this.name, current);
                return;
        }

        WorldMapUIState = current;
    }

    /// <summary>
    /// A state with no entry in the dictionary is skipped without a warning.
    /// </summary>
    void SetActivateGameObjects(WorldMapState type, bool isActive)
    {
        List<GameObject> objects = null;

        if(InternalUIDict.TryGetValue(type, out objects))
        {
            for (int n = 0, max = objects.Count; n < max; ++n) objects[n].SetActive(isActive);
        }
    }

    public void OnClickCharacterIcon()
    {
        Popup_Manager.INSTANCE.popup_index = 43;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    /// <summary>
    /// Compares and hashes states by their underlying integer value.
    /// </summary>
    class WorldMapStateComparer : IEqualityComparer<WorldMapState>
    {
        public bool Equals(WorldMapState x, WorldMapState y)
        {
            return x == y;
        }

        public int GetHashCode(WorldMapState obj)
        {
            return (int)obj;
        }
    }

    /// <summary>
    /// One inspector entry that pairs a view state with the objects shown only in that view.
    /// </summary>
    [Serializable]
    public class WorldMapInternalUI
    {
        public WorldMapUI.WorldMapState Type;
        public GameObject[] Objects;
    }
    public enum WorldMapState
    {
        Undefined,
        Stage,
        PVP,
    }

    void OnSteminaTimeChanged(string displayValue)
    {
        SteminaRefillTimer.text = displayValue;
        CheckSteminaTime();
    }

    /// <summary>
    /// Shows the refill timer's parent object only while TimeManager reports that the stamina timer
    /// is running.
    /// </summary>
    void CheckSteminaTime()
    {
        if(TimeManager.Instance.steminaTimeCheck)
        {
            SteminaRefillTimer.cachedTransform.parent.gameObject.SetActive(true);
        }
        else
        {
            SteminaRefillTimer.cachedTransform.parent.gameObject.SetActive(false);
        }
    }

    public void clickCheatPopup()
    {
        Popup_Manager.INSTANCE.popup_index = 48;
        Popup_Manager.INSTANCE.Popup_Push();
    }
}
