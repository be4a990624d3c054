/*
 * Drives the game-over popup, which offers a way to continue the failed stage. Init hides every
 * option, then shows one based on stage and fail count. Stages 1–20 get a free continue. Otherwise
 * the first failure gets a rewarded ad if one is ready, and later failures get a gold price.
 * Click_Continue repeats the same branching at click time and ends in ContinuePlay, which resumes
 * the game and grants the continue bonus. GetContinuePlayCost stores the price in continuePrice,
 * which continugoldchk later reads, so Init must run before any continue click. Exit and replay
 * both report a lost game to analytics first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameOverPop : BackClickPop
{
	public UILabel nowgold;
	public UILabel FailReasonInfo;
	[Header("무료")]
	public GameObject continueFree;
	public UILabel continueFree_Label;
	[Header("광고")]
	public GameObject continueAds;
	public UILabel continueAds_Label;
	[Header("비용")]
	public GameObject continueGold;
	public UILabel continueGold_Price;
	public UILabel continueGold_Label;
	[Header("스페셜")]
	public UISprite Specialicon;
	[Header("추가보너스")]
	public List<GameObject> continuelist = new List<GameObject>();
	/// <summary>
	/// Index 0–6 that picks the active continuelist entry and the fail-reason text group.
	/// </summary>
	public int continueType;
	/// <summary>
	/// A value of 1 enables the ad option and the first price tier.
	/// </summary>
	public int failCnt;
	private bool isClicked; // 클릭여부 체크
	private int continuePrice;  // 이어하기 가격(무료아닌 이어서 하는 경우 존재) - 광고, 비용, 부활권

	[Header("ADFree 버튼")]
	public GameObject ADFreeObj;

	/// <summary>
	/// Blocks ContinuePlay from running twice in one showing, for example a late ad callback after
	/// a paid continue; Init resets it.
	/// </summary>
	bool isContinuePlayed;

    public void Init()
	{
		isContinuePlayed = false;
		isClicked = false;
        
		// Assumes continuelist holds at least seven entries, matching the 0–6 range of
		// continueType.
		for (int i = 0; i < 7; i++)
		{
			continuelist[i].SetActive(false);
		}

        continueFree.SetActive(false);
        continueAds.SetActive(false);
        continueGold.SetActive(false);

        UpdateGold();
        SetSpecialIconCondition();
        SetFailReason();
		continuelist[continueType].SetActive(true);


		// 1스테이지 ~ 20스테이지 사이면 무료 이어하기
		if (MatchManager.Instance.m_StageIndex <= 20)
		{
            continueFree.SetActive(true);
			continueFree_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);
		}
		else
		{
			// 광고 있을 경우
			if (failCnt == 1 && ADManager.Instance.isADReady(ADManager.ADType.Reward))
            {
				// Called only to fill continuePrice, so a click that falls back to gold when the
				// ad is no longer ready still has a price.
				GetContinuePlayCost();

				continueAds.SetActive(true);
			    continueAds_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);
			}
			else
			{
			        continueGold.SetActive(true);
                
				continueGold_Price.text = GetContinuePlayCost().ToString();
			    continueGold_Label.text = Singleton<TableDataManager>.Instance.GetLocalizeText(58);
			}
		}
	    Init_fail();
		GetComponent<Animator>().Play("Parent_Scale_Pop");
        // Hidden here, but ButtonDisplay was already started by Init_fail and may set it active
        // again.
        ADFreeObj.SetActive(false);
    }
    public void OnClickADRemove()
    {
        // The button is hidden right after the purchase request starts, whatever the purchase
        // result turns out to be.
        InAppPurchaser.Instance.BuyProduct(ProductKind.free_ads);
        ADFreeObj.SetActive(false);
    }


	#region 이어서하기

	// 소유한 골드 업데이트
	public void UpdateGold()
	{
		// "N0" gives group separators and no decimals, e.g. 12345 becomes "12,345" in an en-US
		// culture.
		nowgold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
	}

	// 스페셜버튼 보여짐(한번도 안사면 보여짐)
	private void SetSpecialIconCondition()
	{
		// Shown from stage 30 on unless all four package purchase flags are set.
		bool hasIcon = true;
		// 30스테이지 이하면 보여지지 않음
		if (StageItemManager.Instance.TotalnowStage < 30)
			hasIcon = false;
		// 모든 아이템을 가지고 있는 상황을 가정해야함
		if (GameManager.Instance.m_GameData.Packageitem1buychk &&
		    GameManager.Instance.m_GameData.Packageitem2buychk &&
		    GameManager.Instance.m_GameData.Packageitem3buychk &&
		    GameManager.Instance.m_GameData.Packageitem4buychk)
			hasIcon = false;

		Specialicon.gameObject.SetActive(hasIcon);
	}

	// 실패하였습니다 사유 텍스트 제공해주기
	private void SetFailReason()
	{
		switch (continueType)
		{
			// 0~2남음
			case 0:
			case 1:
			case 2:
				FailReasonInfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(44);
				break;
			// 3~4남음
			case 3:
			case 4:
				FailReasonInfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(46);
				break;
			// 5~6남음
			case 5:
			case 6:
				FailReasonInfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(47);
				break;
		}
	}

	// 스테이지 부활 비용 ( 3단계 )
	private int GetContinuePlayCost()
	{
		// Tiers: failCnt 1 reads m_buyprice[1], 2 reads [2], and any other value, including 0,
		// reads [3].
		switch (failCnt)
		{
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
		return continuePrice;
	}

	// 클릭에 따라 이어하기 (첫발일 경우 광고도 보여줌)
	public void Click_Continue()
	{
		Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
		Singleton<SoundManager>.Instance.PlayEffect("buy", false, 1);
		// 무료 이어하기
		if (MatchManager.Instance.m_StageIndex <= 20)
		{
			ContinuePlay();
		}
		else if (failCnt == 1)
        {
			if (ADManager.Instance.isADReady(ADManager.ADType.Reward))
            {
				// The game resumes only when the callback reports success; a failed or skipped ad
				// leaves the popup open with no charge.
				ADManager.Instance.ShowAD(ADManager.ADType.Reward,"Continue", (isSuccess, msg) => {
					Debug.Log("1111111111111111 : " + isSuccess + " / " + msg);
					if (!isSuccess)
					{
						return;
					}
					ContinuePlay();
				});
			}            
            else
            {
				// none AD
				continugoldchk();
            }
		}
		else
		{
			continugoldchk();
		}
	}

	public void continugoldchk()
	{
		// Guards against a double tap deducting gold twice; it stays false on the shop path so the
		// player can retry after buying.
		if (isClicked)
			return;
		// 판매에 따른 가격을 지불하고 이어하기
		if (GameManager.Instance.m_GameData.MyGold >= continuePrice)
		{
			isClicked = true;
			// Example: 500 gold and a price of 300 leaves 200, which is saved at once.
			GameManager.Instance.m_GameData.MyGold -= continuePrice;
			SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
			ContinuePlay();
		}
		// 상점으로 Refactoring
		else
		{
			Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ShopPop;
			Popup_Manager.INSTANCE.Popup_Push();
		}
	}


	// Special 버튼 눌렀을 때 모든 경우 작동
	public void SpecialiconClick()
	{
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.specialitem;

        Popup_Manager.INSTANCE.Popup_Push();
	}

	#endregion

	[Header("팝업")]
	public UILabel title;
	public UILabel replay;

	public void Init_fail()
	{	
		// nowplaystage is zero-based, so index 0 displays as stage 1.
		title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(39) + " " + (StageItemManager.Instance.nowplaystage + 1).ToString();
		replay.text = Singleton<TableDataManager>.Instance.GetLocalizeText(41);

        PlayButtonDisplay();
    }

	public void PlayButtonDisplay()
    {
        StartCoroutine(ButtonDisplay());
    }

    IEnumerator ButtonDisplay()
    {
        if (Popup_Manager.INSTANCE.addisplaychk())
        {
            ADFreeObj.SetActive(true);

            string localePrice = InAppPurchaser.Instance.LocalePrice(ProductKind.free_ads);

            // LocalePrice can return the literal text "null"; in that case the label keeps its
            // previous text.
            if (!localePrice.Equals("null"))
            {
                ADFreeText.text = localePrice;
            }
        }
        // adddisplaysetting runs 0.4 seconds later only while this object stays active, since the
        // coroutine belongs to it.
        yield return new WaitForSeconds(0.4f);
        Popup_Manager.INSTANCE.adddisplaysetting();
    }
    void ContinuePlay()
	{
		if (isContinuePlayed)
			return;
		isContinuePlayed = true;
		// The popup returns to play before the bonus for the shown continueType is awarded.
		GetComponent<Parent_Pop>().ComeBackGame();
		// 부활시 보상을 획득
		MissionManager.Instance.ContinueBonus(continueType);
	}
    public UILabel ADFreeText;

    public override void BackButtonClick()
    {   
        GameoverExit();
    }


    public void GameoverExit()
    {        
        MatchManager.Instance.Analytics_GameEnd(false);

		Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
		Singleton<SoundManager>.Instance.PlayEffect("buy", false, 1);

		// The flags differ by whether a new stage was cleared; both paths then close the popup
		// through MoveToBottom.
		if (!GameManager.Instance.newstageclear)
        {
            GameManager.Instance.playquitchk = true;
            StageItemManager.Instance.nextplaychk = false;
        }
        else
        {
            StageItemManager.Instance.playExitchk = true;
        }

		if(Popup_Manager.INSTANCE.addisplaychk()) {
			Popup_Manager.INSTANCE.adddisplaysetting();
			this.GetComponent<Parent_Pop>().MoveToBottom();
		} else {
			this.GetComponent<Parent_Pop>().MoveToBottom ();
		}
    }


    public void replayclick()
    {
		MatchManager.Instance.Analytics_GameEnd(false);

		// The flag is set before ComeBackGame, so the returning game sees a replay request.
		GameManager.Instance.m_replaychk = true;
        GetComponent<Parent_Pop>().ComeBackGame();
	    Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1);
	}

	void OnDisable()
	{
	}
}
