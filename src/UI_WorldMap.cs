/*
 * Runs the world-map scene's UI start-up. StartUI clears mission and ad flags, initializes popups
 * and the time manager, and shows at most one daily-reward, ad-free or rate-the-game popup.
 * MyDataSetting then fills the currency and stamina labels and sets the sale, mission and package
 * icons from time-manager and purchase flags. It either starts the map or, at stage 29, schedules
 * a special notice. Awake publishes the instance through the static Instance field, and each newer
 * instance replaces it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static TableDataManager;
using TMPro;
using Jewel.Net;
using static GameManager;

//월드맵씬의 UI메니져
public class UI_WorldMap : UI_Base
{
	public static UI_WorldMap Instance;

	public UI_CarPort ui_carport;
	[SerializeField] public UISprite notice;
	[SerializeField] public UISprite carporticon;
	/// <summary>
	/// 보상광고 팝업 두번 호출 막기위한 용도 함수 통과시 true
	/// </summary>
	bool m_ratepopchk = false;

	private void Awake()
	{
		UI_WorldMap.Instance = this;
	}

	//---------------------
	//UI생성 초기화시 동작
	public override void StartUI()
	{
		GameManager.Instance.m_specialmissionchk = false;
		GameManager.Instance.m_specialmissionstart = false;
		GameManager.Instance.m_adsRewardchk = false;

		Popup_Manager.INSTANCE.Init();
		GoogleAnalytics_Manager.Instance.LogScreen("WorldMap Screen", -1);

		if (GameManager.Instance.m_GameData.sharechk) //GameData 공유 완료 여부 체크
		{
			WorldMapUI.instance.Share_icon.gameObject.SetActive(false);
		}
		else
		{
		}

		// TimeManager is initialized only while its own flag says it has not been yet.
		if (!Singleton<TimeManager>.Instance.timemanagerInitchk)
		{
			Singleton<TimeManager>.Instance.Init();
		}

		if (GameManager.Instance.dailyrewardchk)
		{
			Popup_Manager.INSTANCE.popup_index = (int)Popup_list.Daily_Reward;
			Popup_Manager.INSTANCE.Popup_Push();
		}
		else
		{
			if (Popup_Manager.INSTANCE.add_displaychk)
			{
				Popup_Manager.INSTANCE.add_displaychk = false;
				Popup_Manager.INSTANCE.AddFreePopSetting();
			}

			if (Popup_Manager.INSTANCE.addfree_popupchk)
			{
				// Each showing of the ad-free popup is counted, and the count is saved under
				// Addfreepopupcnt.
				GameManager.Instance.m_GameData.AdsFreeDisplayCnt += 1;
				SecurityPlayerPrefs.SetInt("Addfreepopupcnt", GameManager.Instance.m_GameData.AdsFreeDisplayCnt);
				Popup_Manager.INSTANCE.popup_index = (int)Popup_list.FreeMove_Ad;
				Popup_Manager.INSTANCE.Popup_Push();
			}
			else if (!GameManager.Instance.m_GameData.RateRecodeChk && !m_ratepopchk && !Jewel.Net.PVP_Manager.Instance.isPlayingPVP)  // 레이트팝업 한번도 안띄웠고 광고팝업 안띄우고 있을경우
			{
				// The stage threshold for the rate popup is stored and starts at 25 when nothing
				// is saved.
				var rateThreshold = SecurityPlayerPrefs.GetInt("raterecodeIndex", 25);

				// 클리어시 점수 창 인덱스 확인
				if ((StageItemManager.Instance.TotalnowStage > 24 && StageItemManager.Instance.TotalnowStage < 48 && StageItemManager.Instance.TotalnowStage >= rateThreshold) ||
					(StageItemManager.Instance.TotalnowStage > 64 && StageItemManager.Instance.TotalnowStage >= rateThreshold && rateThreshold < 150))
				{
					if (!GameManager.Instance.dailyrewardchk)
					{
						// Each showing raises the threshold by 50. From the default, stage 30
						// shows it (threshold becomes 75), stage 80 shows it (125) and stage 130
						// shows it (175); after that neither range can match, so it appears at
						// most three times.
						rateThreshold += 50;
						SecurityPlayerPrefs.SetInt("raterecodeIndex", rateThreshold);
						// Both the GameManager flag and this instance's own flag are set; the
						// local one keeps a repeated StartUI on this instance from showing the
						// popup again.
						GameManager.Instance.m_ratepopchk = true;
						m_ratepopchk = true;
						Popup_Manager.INSTANCE.popup_index = (int)Popup_list.Rate;
						Popup_Manager.INSTANCE.Popup_Push();
					}
				}
			}
		}

		MyDataSetting();
		WorldMapUI.instance.FreeCoinSetting();
	}

	//---------------------
	//UI 제거시 동작
	public override void EndUI()
	{


	}

	IEnumerator SpecialPopDisplay()
	{
		yield return new WaitForSeconds(1f);
		Popup_Manager.INSTANCE.popup_index = (int)Popup_list.NoticeList;
		// After a one-second delay, the notice popup is filled with localized text 202 and pushed.
		Popup_Manager.INSTANCE.popup_list[(int)Popup_list.NoticeList].GetComponent<NoticePop>().notice_setting(TableDataManager.Instance.GetLocalizeText(202), null);
		Popup_Manager.INSTANCE.Popup_Push();
	}


	/// <summary>
	/// 월드맵씬 UI의 유저 정보 관련 세팅
	/// </summary>
	public void MyDataSetting()
	{
		// Amounts use the N0 format: thousands grouped, no decimals.
		WorldMapUI.instance.MyGold_Stage.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
		WorldMapUI.instance.MyGold_PVP.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
		WorldMapUI.instance.MyStar.text = GameManager.Instance.m_GameData.MyStar.ToString("N0");

		WorldMapUI.instance.MyStemina.text = GameManager.Instance.m_GameData.PVPStemina.ToString("N0");

		carporticon.gameObject.SetActive(false);

		if (Singleton<TimeManager>.Instance.supersaletimechk)
		{
			WorldMapUI.instance.supersaleicon.gameObject.SetActive(true);
		}
		else
		{
			WorldMapUI.instance.supersaleicon.gameObject.SetActive(false);
		}

		if (Singleton<TimeManager>.Instance.missiontimechk)
		{
			WorldMapUI.instance.missionicon.gameObject.SetActive(true);
		}
		else
		{
			WorldMapUI.instance.missionicon.gameObject.SetActive(false);
		}

		WorldMapUI.instance.package1.gameObject.SetActive(false);
		WorldMapUI.instance.package2.gameObject.SetActive(false);

		// From stage 29 on, one package icon is offered unless all four package items are bought:
		// package1 when the mission icon is showing, package2 otherwise.
		if (StageItemManager.Instance.TotalnowStage >= 29)
		{
			if (GameManager.Instance.m_GameData.Packageitem5buychk && GameManager.Instance.m_GameData.Packageitem6buychk && GameManager.Instance.m_GameData.Packageitem7buychk && GameManager.Instance.m_GameData.Packageitem8buychk)
			{
				WorldMapUI.instance.package1.gameObject.SetActive(false);
				WorldMapUI.instance.package2.gameObject.SetActive(false);
			}
			else
			{
				if (WorldMapUI.instance.missionicon.gameObject.activeSelf)
				{
					WorldMapUI.instance.package1.gameObject.SetActive(true);
					WorldMapUI.instance.package2.gameObject.SetActive(false);
				}
				else
				{
					WorldMapUI.instance.package1.gameObject.SetActive(false);
					WorldMapUI.instance.package2.gameObject.SetActive(true);
				}
			}
		}

		// The intro BGM restarts unless the player came back through next-stage without exiting.
		if (!StageItemManager.Instance.nextplaychk || StageItemManager.Instance.playExitchk) //인게임에서 다음스테이지 클릭여부 확인시 안되면 bgm제어
		{
			Singleton<SoundManager>.Instance.PlayBGM("intro_bgm", true, true, 0.5f);
		}

		// With no daily-reward or ad-free popup open, reaching exactly stage 29 before the special
		// popup has been shown starts SpecialPopDisplay instead of WorldmapStart; every other case
		// starts the map at once.
		if (!GameManager.Instance.dailyrewardchk && !Popup_Manager.INSTANCE.addfree_popupchk) //패키지 애드프리 팝업 오픈시 모든 평점보상 팝업 패스
		{
			if (StageItemManager.Instance.TotalnowStage == 29 && !GameManager.Instance.m_specialPopchk)
			{
				StartCoroutine(SpecialPopDisplay());
			}
			else
			{
				WorldMapUI.instance.WorldmapStart();
			}
		}
		else
		{
			WorldMapUI.instance.WorldmapStart();
		}
	}
}
