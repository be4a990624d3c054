/*
 * Offers to continue a failed stage. Init reads continueType and failCnt, so both must be set
 * before it runs. It picks a localized reason text and shows the matching entry of continuelist.
 * It also shows exactly one of three continue buttons: free through stage 20, an ad on the first
 * failure when a rewarded ad is ready, or otherwise gold at a price tiered by failCnt.
 * Click_Continue follows that choice and passes continueType to MissionManager.ContinueBonus on
 * success; too little gold opens the shop. Ending the game pushes the game-over popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameContinuePop : BackClickPop {

    public UILabel nowgold;                 
    public UILabel infotxt;
    public UILabel endgame;

    public GameObject continueFree;
    public UILabel continueFree_Label;
    
    public GameObject continueAds;
    public UILabel continueAds_Label;

    public GameObject continueGold;
    public UILabel continueGold_Price;
    public UILabel continueGold_Label;
    public UISprite Specialicon;

    /// <summary>
    /// Must be 0 through 6, because it indexes continuelist's seven entries and picks the reason
    /// text.
    /// </summary>
    public int continueType;
    /// <summary>
    /// Price tier: 1 uses price entry 1 and allows an ad, 2 uses entry 2, and any other value,
    /// including 0, uses entry 3.
    /// </summary>
    public int failCnt;
    private int continuePrice; //continue는 예약어라서 이런 변수명을 쓸 수 없다.

    public List<GameObject> continuelist = new List<GameObject>();    

    public void Init()
    {
        nowGoldSetting();
        // The special-offer icon appears from stage 30 on while any of the four packages is still
        // unbought.
        if (StageItemManager.Instance.TotalnowStage >= 30)
        {
            if (!GameManager.Instance.m_GameData.Packageitem1buychk || !GameManager.Instance.m_GameData.Packageitem2buychk || !GameManager.Instance.m_GameData.Packageitem3buychk || !GameManager.Instance.m_GameData.Packageitem4buychk)
                Specialicon.gameObject.SetActive(true);
            else
                Specialicon.gameObject.SetActive(false);
        }
        else
            Specialicon.gameObject.SetActive(false);
        switch (continueType) {
                case 0:
                case 1:
                case 2:
                    infotxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(44);      
                    break;
                case 3:
                case 4:
                    infotxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(46);      
                    break;
                case 5:
                case 6:
                    infotxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(47);      
                    break;
        }

        endgame.text = Singleton<TableDataManager>.Instance.GetLocalizeText(45);

        // The loop hides the first seven entries, so continuelist needs at least seven.
        for (int i = 0; i < 7; ++i)
        {
            continuelist[i].SetActive(false);
        }

        continuelist[continueType].SetActive(true);
        continueFree.SetActive(false);
        continueAds.SetActive(false);        
        continueGold.SetActive(false);
        // The free continue uses MatchManager's stage index, not the TotalnowStage used for the
        // icon above.
        if (MatchManager.Instance.m_StageIndex <= 20) {
            continuelist[continueType].SetActive(true);
            continueFree.SetActive(true);        
            continueFree_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);   
        } else {
            continuePrice = 0;
            switch (failCnt) {
                case 1:
                    continuePrice = Singleton<TableDataManager>.Instance.m_buyprice[1].buyprice;
                    break;
                case 2:
                    continuePrice = Singleton<TableDataManager>.Instance.m_buyprice[2].buyprice;
                    break;
                default:
                    continuePrice = Singleton<TableDataManager>.Instance.m_buyprice[3].buyprice;
                    break;
            }

            continueGold_Price.text = continuePrice.ToString();
            
            // The ad is offered only on the first failure, and it replaces the gold button rather
            // than joining it.
            if (failCnt == 1 && ADManager.Instance.isADReady(ADManager.ADType.Reward)) {
                continueAds.SetActive(true);
                continueAds_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);
            } else {
                continueGold.SetActive(true);
                continueGold_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);
            }
        }

    }

    public void nowGoldSetting()
    {
        // N0 adds group separators and drops decimals, for example 12345 shows as 12,345 in an
        // English culture.
        nowgold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");        
    }
    
    public void Click_Continue()
    {
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1f);
        Singleton<SoundManager>.Instance.PlayEffect("buy", false, 1f);

        // This follows the same checks as Init; the ad path goes by the button Init showed, since
        // ad readiness may have changed since then.
        if (MatchManager.Instance.m_StageIndex <= 20) {
            GetComponent<Parent_Pop>().MoveToBottom();                        
            MissionManager.Instance.ContinueBonus(continueType);          
        } else if (continueAds.activeSelf) {             
            ADManager.Instance.ShowAD(ADManager.ADType.Reward, "Continue", (bool isSuccess, string msg) => {
                if (isSuccess == false) {
                    return;
                }
                // A failed ad keeps this popup open and grants no bonus.
                Popup_Manager.INSTANCE.Popup_Pop();
                MissionManager.Instance.ContinueBonus(continueType);
            });
        } else { 
            continugoldchk();
        }
    }

    public void continugoldchk()
    {
        // Gold is checked against the price Init computed, and the new total is saved before the
        // bonus is applied.
        if (GameManager.Instance.m_GameData.MyGold >= continuePrice)
        {
            GameManager.Instance.m_GameData.MyGold -= continuePrice;
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
           
            GetComponent<Banner_Pop>().MoveToBottom();
            MissionManager.Instance.ContinueBonus(continueType);
        }
        else                        // 이 유저는 골드가 없습니다.
        {
            // With too little gold, the shop is pushed on top and this popup stays beneath it.
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ShopPop;       //골드를 껴바 안껴바?
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }
    public void Click_EndGame()
    {
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1f);
        Singleton<SoundManager>.Instance.PlayEffect("buy", false, 1f);
        // This closes through Banner_Pop, while back uses EndGameClick, which pops through the
        // manager; both then push gameover.
        GetComponent<Banner_Pop>().Popup_pop();
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.gameover;
        Popup_Manager.INSTANCE.Popup_Push();
    }
    public override void BackButtonClick()
    {
        EndGameClick();
    }

    public void EndGameClick()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.gameover;
        Popup_Manager.INSTANCE.Popup_Push();
    }
    public void SpecialiconClick()
    {
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.specialitem;
        Popup_Manager.INSTANCE.Popup_Push();
    }
}
