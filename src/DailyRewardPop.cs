/*
 * Shows a reward popup in one of two modes, chosen in Init by GameManager's m_adsRewardchk flag.
 * With the flag set, AdsReward pays the current free-reward table entry at once and the doubling
 * button stays hidden. Otherwise DailyRewardSetting rolls a random daily reward into the public
 * type, count and item fields, and a doubling button appears as soon as a rewarded ad is ready. On
 * a successful ad, OnClickAddReward doubles DailyRewardcnt. On this path the fields only hold the
 * result; nothing here grants it.
 */
using UnityEngine;
using System.Collections;
using System;

public class DailyRewardPop : BackClickPop
{
    [SerializeField]
    UIGrid ButtonGrid = null;
    public UISprite DailyRewardSpr;
    public UILabel DailyRewardLabel;

    /// <summary>
    /// 0 means gold and 1 means an item, matching the branches in DailyRewardSetting.
    /// </summary>
    public int DailyRewardtype;   // 코인 , 아이템 구분 value

    public int DailyRewardcnt;    // 보상 value
    /// <summary>
    /// Zero-based item index taken from the table's reward1; only item rewards set it.
    /// </summary>
    public int itemtype;

    public UILabel title;
    public UILabel OKButtonLabel;
    public GameObject DoubleButton;     // 보상 2배 버튼
    public GameObject DoubleLabel;      // 보상이 늘었다는거 알려주는 라벨
    public UISprite DailyRewardTruckSpr;

    bool isAdded;

    // 기본설정
    public void Init()
    {
        isAdded = false;

        if(GameManager.Instance.m_adsRewardchk == true)
            title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(18);   
        else
            title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(119);
        
        OKButtonLabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(10);
        DoubleLabel.SetActive(false);
        if (GameManager.Instance.m_adsRewardchk == true)
        {
            AdsReward();
            DoubleButton.SetActive(false);
        }
        else
        {
            DailyRewardSetting();
            // If no rewarded ad is ready yet, WaitingForAD reveals the button later, so the popup
            // never waits for the ad to open.
            bool isADReady = ADManager.Instance.isADReady(ADManager.ADType.Reward);
            if (isADReady == true)
            {
                DoubleButton.SetActive(true);
                GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("DailyReward", "Shown", -1);
            }
            else
            {
                DoubleButton.SetActive(false);
                StartCoroutine(WaitingForAD());
            }
        }
        // Enabling the grid again lets it lay out the buttons after their visibility changed.
        ButtonGrid.enabled = true;
    }

    /// <summary>
    /// WaitUntil checks readiness once per frame; the coroutine ends early if the popup's
    /// GameObject is deactivated.
    /// </summary>
    IEnumerator WaitingForAD()
    {
        yield return new WaitUntil(() => ADManager.Instance.isADReady(ADManager.ADType.Reward));

        DoubleLabel.SetActive(false);
        DoubleButton.SetActive(true);
        ButtonGrid.enabled = true;
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("DailyReward", "Shown", -1);
    }

    // 보상 2배 버튼
    public void OnClickAddReward()
    {

        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("DailyReward", "Clicked", -1);
        // The callback runs after the ad ends, and a failed ad leaves the count unchanged.
        // Example: 300 gold becomes 600, and the button is then hidden.
        ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Daily", (bool isSuccess, string msg) =>
        {
            if (isSuccess == false)
            {
                return;
            }
            DailyRewardcnt *= 2;
            DoubleLabel.SetActive(true);
            DoubleButton.SetActive(false);
            ButtonGrid.enabled = true;
            isAdded = true;
        });
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }

    // 보상 랜덤 세팅 
    public void DailyRewardSetting()
    {
        // With int arguments the upper bound is excluded, so the index is 0 through 10 and
        // m_DailyReward needs at least 11 entries.
        int randomcnt = UnityEngine.Random.Range(0, 11);
        DailyRewardtype = Singleton<TableDataManager>.Instance.m_DailyReward[randomcnt].type;
        DailyRewardSpr.gameObject.SetActive(true);
        DailyRewardTruckSpr.gameObject.SetActive(false);

        if (DailyRewardtype == 0)
        {
            DailyRewardSpr.spriteName = "gold_02";
            // Gold depends on progress: stage 20 uses reward1 and stage 21 uses reward2.
            if (StageItemManager.Instance.TotalnowStage <= 20)
            {
                DailyRewardcnt = Singleton<TableDataManager>.Instance.m_DailyReward[randomcnt].reward1;
            }
            else
            {
                DailyRewardcnt = Singleton<TableDataManager>.Instance.m_DailyReward[randomcnt].reward2;
            }
            DailyRewardLabel.text = DailyRewardcnt.ToString();
            DailyRewardLabel.cachedGameObject.SetActive(true);
        }
        else if (DailyRewardtype == 1)
        {
            // For items the count is fixed at one and the sprite is one-based, so itemtype 2 shows
            // item_03.
            itemtype = Singleton<TableDataManager>.Instance.m_DailyReward[randomcnt].reward1;
            DailyRewardcnt = 1;
            DailyRewardSpr.spriteName = string.Format("item_0{0}", itemtype + 1);
            DailyRewardLabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(48 + itemtype);
            DailyRewardLabel.cachedGameObject.SetActive(false);
        }

        DailyRewardLabel.text = DailyRewardcnt.ToString();
        DailyRewardSpr.MakePixelPerfect();
    }
    /// <summary>
    /// Grants the current free reward (its item amount or its gold) at once and saves it.
    /// </summary>
    public void AdsReward()
    {
        DailyRewardSpr.gameObject.SetActive(true);
        DailyRewardTruckSpr.gameObject.SetActive(false);
        FreeReward reward = Singleton<TableDataManager>.Instance.m_FreeRewardlist[GameManager.Instance.m_GameData.FreeRewardnowindex];
        // kind is one-based, so kind 3 adds to MyItemCnt[2] and saves it under the key MyItem2.
        int i = reward.kind - 1;
        // An item reward adds its amount to that slot; a gold reward pays its gold.
        if (reward.type == 1)
        {
            GameManager.Instance.m_GameData.MyItemCnt[i] += reward.reward;
            SecurityPlayerPrefs.SetInt("MyItem" + i, GameManager.Instance.m_GameData.MyItemCnt[i]);
        }
        else if (reward.type == 0)
            WorldMapUI.instance.GoldSetting(reward.reward);
        switch (reward.type)
        {
            case 0:
                DailyRewardSpr.spriteName = "gold_0" + reward.kind;
                break;
            case 1:
                DailyRewardSpr.spriteName = "item_0" + reward.kind;
                break;
        }
        DailyRewardLabel.text = reward.reward.ToString();
        DailyRewardSpr.MakePixelPerfect();
    }
}
