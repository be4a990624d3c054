/*
 * Runs the title screen. It registers itself as a static instance and adjusts the layout for short
 * screens. It tracks loading in m_MaxProcess steps through ProgressState, shown on a fill bar.
 * ProgressLoadingEnd hides the bar, starts the intro music, logs the loading time and calls
 * PlayClick. That sends a first-time player straight into a match-three stage and anyone else to
 * the world map.
 */
using UnityEngine;
using UnityEngine.UI;
using Jewel.Net.Packet;
using Jewel.Net;
using DG.Tweening;

public class UI_Main : UI_Base
{
    public static UI_Main Instance;

    public UISprite Title_BG;
    public GameObject Rabbit;
    public GameObject Particle_Bat;
    public GameObject Particle_Light;

    public UIAnchor Top_Anchor;
    public UISprite titleTxt;
    public UIAnchor Bottom_Anchor;
    public UISprite Progress_bar;
    public UISprite Progress_barbg;
    public UILabel Porcess_txt;
    public UISprite titelbtn;
    int m_Process;
    int m_MaxProcess = 6;
    void Awake()
    {
        // The most recently awakened instance wins.
        Instance = this;
        int m_lang = SecurityPlayerPrefs.GetInt("CurrenLanguage", -1);
        string state = Native_Brige.GetLanguage();

        // Height over width: 2048 by 1536 gives 1.33 and takes the short-screen layout; 1920 by
        // 1080 gives 1.78 and does not.
        float phoneRatio = (float)Screen.height / Screen.width;
        Debug.Log("화면 비율 : " + phoneRatio);
        if (phoneRatio < 1.5f) // 갤럭시S6, S7
        {
            Title_BG.transform.localPosition = new Vector3(0, -45.0f, 0);
            Top_Anchor.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Top_Anchor.relativeOffset = new Vector2(0, 0.01f);
            Bottom_Anchor.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Bottom_Anchor.relativeOffset = new Vector2(0, 0.1f);
        }
    }

    public void ProgressLoading()
    {
        Progress_bar.fillAmount = 0;
        Progress_bar.gameObject.SetActive(true);
        Progress_barbg.gameObject.SetActive(true);
        Porcess_txt.gameObject.SetActive(false);
    }

    public void ProgresstxtDisplay()
    {
        Porcess_txt.gameObject.SetActive(true);
    }

    public void ProgressLoadingEnd()
    {
        Porcess_txt.gameObject.SetActive(false);
        Progress_bar.gameObject.SetActive(false);
        Progress_barbg.gameObject.SetActive(false);
        Singleton<SoundManager>.Instance.PlayBGM("intro_bgm", true, true, 0.5f);
        if (Timechk.instance != null)
        {
            // Logs whole seconds elapsed since the logo time, then destroys the timer.
            if (Timechk.instance.isLoadingChek)
                GoogleAnalytics_Manager.Instance.LogEvent_LoadingTime((long)(Time.realtimeSinceStartup - Timechk.instance.LogoTime));
            Timechk.instance.Destroy();
        }
        // Loading end starts play by itself, with no tap needed.
        PlayClick();
    }

    public void ProgressState()
    {
        m_Process++;
        // With six steps, the third call fills the bar to 3 / 6 = 0.5.
        Progress_bar.fillAmount = (float)m_Process / m_MaxProcess;

        // The text appears on the sixth step; later calls push fillAmount past 1.
        if (m_Process >= m_MaxProcess)
        {
            ProgresstxtDisplay();

        }

    }

    public override void StartUI()
    {

        GoogleAnalytics_Manager.Instance.LogScreen("Main Screen", -1);
    }

    public override void EndUI()
    {

    }

    public void PlayClick()
    {
        GoogleAnalytics_Manager.Instance.LogEvent_NewUser(0, 1);
        Singleton<SoundManager>.Instance.PlayEffect("play_click", false, 1f);
        // The played stage is set to the cleared total, and GameStart receives it plus one.
        StageItemManager.Instance.nowplaystage = StageItemManager.Instance.TotalnowStage;
        GameManager.Instance.m_startCarport = true;
        if (GameManager.Instance.m_GameData.GamePlayFirst)
        {
            GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
            GameManager.Instance.GameStart(StageItemManager.Instance.TotalnowStage + 1);
            StageItemManager.Instance.nextplaychk = true;
        }
        else
        {
            GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
            // The banner shows only without the ads-free flag and after at least one stage has
            // been cleared.
            if (!GameManager.Instance.m_GameData.AdsFreeChk && StageItemManager.Instance.TotalnowStage != 0)
            {
                AdMob_Manager.Instance.AdMob_Banner_Show();
            }
        }
    }

    public void ButtonClick(GameObject obj)
    {
        // Dispatches on the clicked object's name; any other name is ignored.
        switch (obj.name)
        {
            // 월드맵으로 이동
            case "Button 1":
                GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
                break;

            // 매치3
            case "Button 2":
                GameManager.Instance.SetGameState(GAMESTATE.ThreeMatch);
                break;

            // 카포트
            case "Button 3":
                GameManager.Instance.SetGameState(GAMESTATE.CarPort);
                break;
        }
    }






}
