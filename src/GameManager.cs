/*
 * Runs the game's startup and top-level flow as a scene singleton. Process, started from Start,
 * loads tables, saved player data and the language step by step, yielding between steps so the
 * loading bar in UI_Main can advance. It then checks network time for hot-time rewards and
 * initializes the world-map and analytics helpers. SetGameState switches cameras, the world map
 * and which UI root in m_UIRootInfo is active. The rest tracks ad timers and daily sale and
 * mission resets, and reports leaderboard scores and tiered achievements, whose next thresholds
 * are cached in the AcvNext fields once GameSetting has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Linq;
using System;
using DG.Tweening;
using Jewel.Net;

/// <summary>
/// One instance is expected per scene: Awake overwrites Instance with whichever GameManager wakes
/// last.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other components can use it from their Start onward; EqualCurrentGameState
    /// checks it for null before use.
    /// </summary>
    public static GameManager Instance;

    public bool isCheatModeOn;

    public Camera WorldCamera;
    public Camera UICamera;
    public Camera MatchCamera;

    public GameObject m_WorldMap;

    /// <summary>
    /// The UI root currently shown. SetGameState replaces it and GetGameState reads its state, so
    /// it must be set before GetGameState is called.
    /// </summary>
    [HideInInspector]
    public UI_Base m_CrruntUI;

    public WorldData m_WorldData;

    /// <summary>
    /// When true, Process skips the loading-screen calls and ends by switching straight to
    /// ThreeMatch instead of staying on Main.
    /// </summary>
    public bool isPlayFromEditor;

    /// <summary>
    /// Candidate UI roots searched by SetGameState. The entry whose m_GameState matches is
    /// activated and all others are hidden; null entries are skipped.
    /// </summary>
    public List<UI_Base> m_UIRootInfo = new List<UI_Base>();

    public GameData m_GameData = new GameData();
    public int rewardTruckgrade;
    public int m_FoodTruckAlbumIndex;

    public TextAsset[] GHOST_1_;
    public TextAsset[] GHOST_2_;
    public TextAsset[] GHOST_3_;

    public bool m_isTouch = true;

    void Awake()
    {
        // Assigned before anything else so that code reached from Init, or from other components'
        // Start calls, can find this instance.
        Instance = this;

        // Raises DOTween's preallocated capacity to 3000 tweeners and 1000 sequences, so the pools
        // need not grow at runtime.
        DG.Tweening.DOTween.SetTweensCapacity(3000, 1000);
        // vSync must be off for Application.targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        Init();
    }

    /// <summary>
    /// Resets per-session flags to their starting values. The two ad-display flags start false and
    /// are raised later by the 180-second timers.
    /// </summary>
    void Init()
    {
        m_gameresult_add_displaychk = false;
        m_add_displaychk = false;
        m_rewardtrucklevel = 16;
        playstatechk = false;
        gameresultchk = false;
        m_isTouch = true;
    }

    void Start()
    {
        // 게임은 Main에서 시작
        SetGameState(GAMESTATE.Main);

        // SetGameState(Main) hides the world map, so it is shown again here afterwards; swapping
        // these two steps would leave it hidden.
        m_WorldMap.SetActive(true);

        StartCoroutine(Process());
    }

    /// <summary>
    /// Coroutine that spreads startup over several frames. Each yield return null lets a frame
    /// render, so UI_Main's progress bar, advanced by each TableLoadPlus call, can visibly move.
    /// Steps run in dependency order: tables first, then saved data and GameSetting, which read the
    /// achievement table and saved indexes, then localization, which depends on the language
    /// choice.
    /// </summary>
    IEnumerator Process()
    {
        if (!isPlayFromEditor)
        {
            UI_Main.Instance.ProgressLoading();
            TableLoadPlus();
            yield return null;
        }

        StopWatch.Start();
        Singleton<TableDataManager>.Instance.Load_GateWay();
        Singleton<TableDataManager>.Instance.Load_GoldBox();
        TableLoadPlus();
        StopWatch.Stop("2.테이블 1차 ::::::::");
        yield return null;

        StopWatch.Start();
        Singleton<TableDataManager>.Instance.Load_Shop();
        Singleton<TableDataManager>.Instance.Load_DailyReward();
        Singleton<TableDataManager>.Instance.Load_MissionGold();
        Singleton<TableDataManager>.Instance.Load_BuyGold();
        Singleton<TableDataManager>.Instance.Load_Achivement();
        Singleton<TableDataManager>.Instance.Load_FreeCoinReward();
        Singleton<TableDataManager>.Instance.Load_PackageItem();
        Singleton<TableDataManager>.Instance.Load_Character();
        Singleton<TableDataManager>.Instance.Load_ADPresent();
        Singleton<TableDataManager>.Instance.Load_FreeBoxReward();
        TableLoadPlus();
        StopWatch.Stop("3.테이블 2차 ::::::::");

        yield return null;

        StopWatch.Start();
        m_WorldData = DataManager.LoadWorld(0);
        StopWatch.Stop("LoadWorld ::::::::");

        StopWatch.Start();
        // Must run before GameSetting and the language step, since both read m_GameData.
        GameDataLoad();
        StopWatch.Stop("GameManager ::::::::");

        StopWatch.Start();
        GameSetting();
        TableLoadPlus();
        StopWatch.Stop("4.데이타 로드 ::::::::");

        yield return null;

        StopWatch.Start();
        // GameSetting has just cleared only the saved first-play pref, not
        // m_GameData.GamePlayFirst. A first launch therefore still takes the device language here.
        // Later launches restore the language index saved under CurrenLanguage, which defaults to
        // 0.
        if (m_GameData.GamePlayFirst)
        {
            Singleton<TableDataManager>.Instance.LocalTextSetting(Native_Brige.GetLanguage());
        }
        else
        {
            Singleton<TableDataManager>.Instance.currentLanguage = (TableDataManager.Language)SecurityPlayerPrefs.GetInt("CurrenLanguage", 0);
        }

        // Loads text for whichever language was just chosen, so it must follow the selection
        // above.
        Singleton<TableDataManager>.Instance.Load_LocalizingTable();
        TableLoadPlus();

        StopWatch.Stop("5.테이블 언어 ::::::::");

        yield return null;

        //인터넷 시간 체크
        GetCurrentTime();
        // The network time check above runs synchronously on the main thread. It can stall this
        // frame for the DNS lookup plus up to the 3-second receive timeout when the time server
        // does not answer.
        TableLoadPlus();

        yield return null;

        StopWatch.Start();
        StageItemManager.Instance.Init();
        StopWatch.Stop("8.월드맵 초기화 ::::::::");

        yield return null; yield return null; yield return null;

        AppsFlyerManager.Instance.Initialize();

        m_WorldData = DataManager.LoadWorld(0);

        // 로딩 흰색 종료 (editor runs have no loading screen, and go to the match below)
        if (!isPlayFromEditor)
            UI_Main.Instance.ProgressLoadingEnd();

        //유저 보유 재화 조사 [GA] - 하루마다 한번
        m_UserHaveGoldCheckTime = SecurityPlayerPrefs.GetLong("GoldCheckTime", 0);
        // Runs at most once a day per device, and only for players holding under 2,000,000 gold.
        // The timestamp is saved only when the event is sent, so richer players are rechecked on
        // each launch. Local DateTime.Now ticks are compared, and one day is 864,000,000,000
        // ticks.
        if (DateTime.Now.Ticks - m_UserHaveGoldCheckTime > TimeSpan.TicksPerDay && m_GameData.MyGold < 2000000)
        {
            // Rounds the stage down to a multiple of ten for the report: stage 47 gives 47 - 7 =
            // 40.
            int stage = m_GameData.CurrentStage - m_GameData.CurrentStage % 10;
            GoogleAnalytics_Manager.Instance.LogEvent_HaveGold(stage, m_GameData.MyGold);
            SecurityPlayerPrefs.SetLong("GoldCheckTime", System.DateTime.Now.Ticks);
        }

        StopWatch.Stop("Game Loding ::::::::::::::::::::::");

        //로컬용
        if (isPlayFromEditor)
        {
            // Editor runs jump straight into a match; the loading-screen end call above was
            // skipped for them.
            SetGameState(GAMESTATE.ThreeMatch);
            yield break;
        }
    }

    /// <summary>
    /// Asks an NTP server for the current time over UDP and returns it as UTC; the GAME_NTP_HOST
    /// environment variable can override the host. Any failure is caught, including DNS errors, an
    /// empty address list or a receive timeout. The method then returns a DateTime with zero ticks,
    /// which GetCurrentTime treats as no time available.
    /// </summary>
    public static DateTime GetNetworkTime()
    {
        try
        {
            string ntpServer = System.Environment.GetEnvironmentVariable("GAME_NTP_HOST") ?? "time3.google.com";

            // NTP message size - 16 bytes of the digest (RFC 2030)
            var ntpData = new byte[48];

            //Setting the Leap Indicator, Version Number and Mode values
            ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

            // Only the first resolved address is used for the request.
            var addresses = System.Net.Dns.GetHostEntry(ntpServer).AddressList;

            //The UDP port number assigned to NTP is 123
            var ipEndPoint = new System.Net.IPEndPoint(addresses[0], 123);
            //NTP uses UDP

            using (var socket = new System.Net.Sockets.Socket(
                System.Net.Sockets.AddressFamily.InterNetwork,
                System.Net.Sockets.SocketType.Dgram,
                System.Net.Sockets.ProtocolType.Udp))
            {
                // Connect on a UDP socket only fixes the remote endpoint; no packet leaves until
                // Send.
                socket.Connect(ipEndPoint);

                //Stops code hang if NTP is blocked
                socket.ReceiveTimeout = 3000;

                socket.Send(ntpData);
                // The 48-byte buffer is reused for the reply, overwriting the request. With the
                // 3000 ms timeout, a missing reply throws and ends in the catch.
                socket.Receive(ntpData);
                socket.Close();
            }

            //Offset to get to the "Transmit Timestamp" field (time at which the reply 
            //departed the server for the client, in 64-bit timestamp format."
            ulong intPart = System.BitConverter.ToUInt32(ntpData, 40);
            // Bytes 40 to 47 hold the transmit timestamp. The first four are seconds since the NTP
            // epoch and the next four a 32-bit binary fraction of a second, both big-endian.
            ulong fractPart = System.BitConverter.ToUInt32(ntpData, 44);

            //Convert From big-endian to little-endian
            intPart = SwapEndianness(intPart);
            // BitConverter reads in host byte order, so on little-endian hosts the bytes must be
            // reversed to get the network-order value.
            fractPart = SwapEndianness(fractPart);

            // Converts to whole milliseconds: the fraction is scaled by 1000 and divided by 2^32,
            // so a fraction of 0x80000000 adds 500 ms. Working in ulong keeps intPart * 1000 from
            // overflowing.
            var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

            //**UTC** time
            var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

            // The result has DateTimeKind.Utc, so the Hour and Day read from it by GetCurrentTime
            // are UTC values.
            return networkDateTime;
        }
        catch (Exception)
        {
            Debug.Log("인터넷이 안돼서 시간못가져옴");
            // Zero ticks is the failure signal that GetCurrentTime checks for.
            return new System.DateTime(0);
        }
        
    }

    /// <summary>
    /// Reverses the byte order of the low 32 bits, so 0x11223344 becomes 0x44332211; any higher
    /// bits of x are dropped.
    /// </summary>
    static uint SwapEndianness(ulong x)
    {
        return (uint)(((x & 0x000000ff) << 24) +
                       ((x & 0x0000ff00) << 8) +
                       ((x & 0x00ff0000) >> 8) +
                       ((x & 0xff000000) >> 24));
    }

    /// <summary>
    /// Recomputes the hot-time reward flags from network time. Both flags are cleared first, so
    /// they stay false when offline or when the lookup fails. There are three UTC windows: hours 2
    /// to 4, 10 to 12 and 19 to 21. Each grants dailyrewardchk once per day, tracked in m_GameData
    /// and saved prefs, while any hour inside a window sets the super-sale flag every time.
    /// </summary>
    public void GetCurrentTime()
    {
        dailyrewardchk = false;
        m_adsRewardchk = false;

        if (Native_Brige.isOnline())
        {
            DateTime netTime = GetNetworkTime();

            Debug.Log("현재 시간 : " + netTime);

            if (netTime.Ticks == 0)
                return;

            // Only the day of the month is compared, so the flags reset whenever that number
            // differs from the saved one.
            int uiday = netTime.Day;
            int uihour = netTime.Hour;

            // On a new day, all three window flags are reset, in saved prefs and in m_GameData.
            if (m_GameData.HotTimeDay != uiday)
            {
                SecurityPlayerPrefs.SetInt("HotTimeDay", uiday);
                SecurityPlayerPrefs.SetBool("HotTimeHour1", false);
                SecurityPlayerPrefs.SetBool("HotTimeHour2", false);
                SecurityPlayerPrefs.SetBool("HotTimeHour3", false);
                m_GameData.HotTimeHour1 = m_GameData.HotTimeHour2 = m_GameData.HotTimeHour3 = false;
            }

            // Example: at 11:30 UTC, uihour 11 falls in the second window. If HotTimeHour2 is
            // still false, dailyrewardchk becomes true and the flag is saved. A later call that
            // day then grants nothing but still sets supersaletimechk.
            if ( 2 <= uihour && uihour < 5)
            {
                if (!m_GameData.HotTimeHour1)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour1 = true;
                    SecurityPlayerPrefs.SetBool("HotTimeHour1", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
            else if ( 10 <= uihour && uihour < 13)
            {
                if (!m_GameData.HotTimeHour2)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour2 = true;
                    SecurityPlayerPrefs.SetBool("HotTimeHour2", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
            else if (19 <= uihour &&  uihour < 22)
            {
                if (!m_GameData.HotTimeHour3)
                {
                    dailyrewardchk = true;
                    m_GameData.HotTimeHour3 = true;
                    SecurityPlayerPrefs.SetBool("HotTimeHour3", true);
                }
                Singleton<TimeManager>.Instance.supersaletimechk = true;
            }
        }
    }

    public bool newstageclear;
    public bool unLockGoldCheck;//스테이지 잠금조건 달성했는지
    public bool m_specialmissionchk;//스페셜 미션 달성여부 체크
    public bool m_specialmissionstart;//스페셜 미션 실행여부 체크
    public bool m_restatchk;//스페셜 미션 완료이후 재시작 to the 3M
    public bool m_replaychk; // 미션 후 다시하기 버튼 체크

    public bool m_addfreedisplaychk;//무료코인 넣어줘야하는지 아닌지 체크

    /// <summary>
    /// Ticks of the last gold report, read from saved prefs in Process.
    /// </summary>
    long m_UserHaveGoldCheckTime;
    public bool m_gameresult_add_displaychk;
    public bool m_add_displaychk;
    public bool carportmovechk;

    public int m_fulladdisplaycnt;

    public bool m_Achivementloginchk; // 업적 로그인 체크
    public bool m_LeadBoardloginchk; // 리더보드 체크

    public bool m_coupongoldechk;
    public int m_coupongold;
    public int m_rewardtrucklevel;

    public bool playstatechk; // 보상탭 실행여부
    public bool gameresultchk;
    public bool m_trucktutorialstatus; // 보상상자 튜토리얼 체크
    public bool resumechk; // ResumState false로 바꿔주기
    public bool OnResumechk;

    public bool m_specialPopchk; // 할인팝업 중지체크
    public bool dailyrewardchk;

    public bool playquitchk; // 이벤트로그 체크
    /// <summary>
    /// Starts a 180-second timer that then allows the game-result ad. Unlike ResumeAdsTimechk, it
    /// neither stops earlier timers nor clears the flag.
    /// </summary>
    public void GameResultAddChk()
    {
        StartCoroutine(AddTimechk());
    }

    IEnumerator AddTimechk()
    {
        yield return new WaitForSeconds(180f);
        m_gameresult_add_displaychk = true;
    }

    public void ResumeAdsTimechk()
    {
        Debug.Log("ResumeAdsTimechk::::::::" + m_add_displaychk);

        // Resets the flag and restarts the 180-second wait each time the game resumes; the wait
        // started before is stopped, so it cannot raise the flag early.
        m_add_displaychk = false;
        if (m_AddDisplayTime != null)
            StopCoroutine(m_AddDisplayTime);
        m_AddDisplayTime = StartCoroutine(Add_Display_Time());
    }

    /// <summary>
    /// Handle of the running resume timer, kept so ResumeAdsTimechk can stop it before starting a
    /// new one.
    /// </summary>
    Coroutine m_AddDisplayTime;

    IEnumerator Add_Display_Time()
    {
        yield return new WaitForSeconds(180f);
        m_add_displaychk = true;
    }

    public bool freemovechk;

    /// <summary>
    /// Each call advances the loading progress in UI_Main by one step; Process calls it between
    /// loading stages.
    /// </summary>
    public void TableLoadPlus()
    {
        UI_Main.Instance.ProgressState();
    }

    public void GameDataLoad()
    {
        m_GameData.LoadData_PlayerPrefs(false);
    }


    /// <summary>
    /// Applies loaded save data to this session. It caches the next achievement thresholds, seeds
    /// items on first play, logs in through GPGS_Manager when needed, starts ad timers for players
    /// without ad-free, and runs the daily free-coin, mission and super-sale resets. The
    /// achievement table and m_GameData must both be loaded first.
    /// </summary>
    public void GameSetting()
    {
        //다음단계 업적달성 타입 불러오기
        AcvNextStage = GPGS_AchievemenetNextValue(AchievementType.Stage, m_GameData.AcvStageIndex);
        // Each cached threshold is -1 when no further tier exists, which makes
        // GPGS_AchivenmentCompare skip that type.
        AcvNextStar = GPGS_AchievemenetNextValue(AchievementType.Star, m_GameData.AcvStarIndex);
        AcvNextCombo = GPGS_AchievemenetNextValue(AchievementType.Combo, m_GameData.AcvComboIndex);
        AcvNextScore = GPGS_AchievemenetNextValue(AchievementType.Score, m_GameData.AcvScoreIndex);
        AcvNextWinStreak = GPGS_AchievemenetNextValue(AchievementType.Winning_streaks, m_GameData.AcvWinningStreaksIndex);
        AcvNextWin = GPGS_AchievemenetNextValue(AchievementType.Win, m_GameData.AcvWinIndex);

        m_playnextdir = false;

        if (m_GameData.GamePlayFirst)
        {
            m_GameData.MyItemCnt.Clear();
            // On first launch each of three item slots gets a count of 2, both in saved prefs and
            // in memory.
            for (int i = 0; i < 3; i++)
            {
                SecurityPlayerPrefs.SetInt("MyItem" + i, 2);
                m_GameData.MyItemCnt.Add(2);
            }
        }
        m_specialPopchk = SecurityPlayerPrefs.GetBool("SpecialPopchk", false);

        if (m_GameData.GamePlayFirst)
        {
            //최초 로그인
            GPGS_Manager.Instance.LoginGPGS();
            // Only the saved flag is cleared here. m_GameData.GamePlayFirst stays true for the
            // rest of this launch, and the language step in Process depends on that.
            SecurityPlayerPrefs.SetBool("GamePalyFirst", false);

            Singleton<TimeManager>.Instance.AddFreeSetting();

            //미션 날짜 설정
            Singleton<TimeManager>.Instance.MissionDaySetting();

            //슈퍼세일 타임 초기 설정
            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
        }
        else if (m_GameData.LoginChk)
        {
            //구글 로그인
            GPGS_Manager.Instance.LoginGPGS();
        }

        // Ad-free players get no ad timers and no banner, so m_gameresult_add_displaychk and
        // m_add_displaychk stay false for them.
        if (!m_GameData.AdsFreeChk)
        {
            // gameResult 광고 타이머
            GameResultAddChk();
            // 게임화면에서 나갔다가 들어왔을때 광고 타이머
            ResumeAdsTimechk();
            AdMob_Manager.Instance.Init_Banner();
        }

        if (Singleton<TimeManager>.Instance.AddFreeCheck()) // 무료코인 초기화
        {
            m_addfreedisplaychk = true;
        }

        if (Singleton<TimeManager>.Instance.MissionDayChk()) // 미션 초기화 하루 지났는지 체크
        {
            // A new mission day also starts sale timer 1 and restarts both the mission day and the
            // mission level from 0.
            Singleton<TimeManager>.Instance.SetSaleTimer(1);
            Singleton<TimeManager>.Instance.MissionDaySetting();
            SecurityPlayerPrefs.SetInt("nowmissionlevel", 0);
            m_GameData.NowMissionLevel = 0; // 지금 미션 레벨 다시 초기화
        }

        //슈퍼세일 하루 지났는지 체크 check
        if (Singleton<TimeManager>.Instance.SuperSaleDayChk())
        {
            // A player who did not get the super sale last time always gets it now. One who did
            // gets it with a 50% chance, because the int Random.Range(0, 100) returns 0 to 99 and
            // values 0 to 49 pass. The saved beforesupersale value records the outcome for the
            // next day.
            if (!m_GameData.BeforeSuperSale) // 전회차에 super 세일 이못한 사람
            {
                Singleton<TimeManager>.Instance.SetSaleTimer(0);
                SecurityPlayerPrefs.SetInt("beforesupersale", 1);
            }
            else if (m_GameData.BeforeSuperSale)   // 전회차에 super 세일을 한 사람
            {
                int Randomizedsale = UnityEngine.Random.Range(0, 100);

                if (Randomizedsale < 50) // 50% 확률로 슈퍼세일 열씀
                {
                    Singleton<TimeManager>.Instance.SetSaleTimer(0);
                    SecurityPlayerPrefs.SetInt("beforesupersale", 1);
                }
                else
                {
                    SecurityPlayerPrefs.SetInt("beforesupersale", 0);
                }
            }

            //시간이 찼으니 시간 초기화
            Singleton<TimeManager>.Instance.SuperSaleDaySetting();
        }
    }

    /// <summary>
    /// Static helper for other components. It returns false with an error log, rather than
    /// throwing, when no GameManager exists yet.
    /// </summary>
    public static bool EqualCurrentGameState(GAMESTATE state)
    {
        if (Instance != null)
        {
            return Instance.GetGameState() == state;
        }
        else
        {
            Debug.LogError("GameManager Instance is NOT Created. CANNOT fount GameState");
            return false;
        }
    }

    /// <summary>
    /// Reads the state from the active UI root, so m_CrruntUI must already have been set by
    /// SetGameState.
    /// </summary>
    public GAMESTATE GetGameState()
    {
        return m_CrruntUI.m_GameState;
    }

    /// <summary>
    /// Applies camera and world-map visibility for the target state first, then swaps UI roots. If
    /// the current root already has this state, the method returns after the camera step and
    /// StartUI is not rerun. Otherwise the old root's EndUI runs before the new root is chosen.
    /// </summary>
    public void SetGameState(GAMESTATE gamestate)
    {
        switch (gamestate)
        {
            case GAMESTATE.Main:
                WorldCamera.enabled = true;
                m_WorldMap.SetActive(false);
                break;

            case GAMESTATE.WorldMap:
                WorldCamera.enabled = true;
                m_WorldMap.SetActive(true);
                break;

            case GAMESTATE.ThreeMatch:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
            case GAMESTATE.PVP:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;

            case GAMESTATE.CarPort:
                WorldCamera.enabled = false;
                m_WorldMap.SetActive(false);
                break;
        }

        if (m_CrruntUI != null)
        {
            if (m_CrruntUI.m_GameState != gamestate)
            {
                m_CrruntUI.EndUI();
            }
            else
            {
                return;
            }
        }

        int crUI_len = m_UIRootInfo.Count;
        // When several roots share a state, all of them are activated, but the last one in the
        // list becomes current.
        for (int i = 0; i < crUI_len; i++)
        {
            if (m_UIRootInfo[i] == null) continue;

            if (m_UIRootInfo[i].m_GameState == gamestate)
            {
                m_UIRootInfo[i].gameObject.SetActive(true);
                m_CrruntUI = m_UIRootInfo[i];
            }
            else
            {
                m_UIRootInfo[i].gameObject.SetActive(false);
            }
        }

        // StartUI is called on whichever root ended up current after the loop.
        m_CrruntUI.StartUI();
    }



    public bool m_playnextdir;

    /// <summary>
    /// Defers MatchManager.StartGame by one frame through a coroutine.
    /// </summary>
    public void GameStart(int stage)
    {
        StartCoroutine(Co_GameStart(stage));
    }

    IEnumerator Co_GameStart(int stage)
    {
        yield return null;
        MatchManager.Instance.StartGame(stage);
    }



    public int m_randomGrade;
    public bool m_randombestgrade;
    public bool m_adsRewardchk;

    public bool m_ratechk;
    public bool m_ratepopchk;

    public bool m_startCarport;
    /// <summary>
    /// Does nothing unless logged in, so the saved best score and best consecutive victories only
    /// change while logged in. Only those two cases store the value; the others just report it, and
    /// type 1 does nothing.
    /// </summary>
    public void GPGS_LeaderBoardUpdate(int type, int value)
    {
        if (m_GameData.LoginChk == false)
        {
            return;
        }

        switch (type)
        {
            case GPGS_LEADERBOARD.GAME_BEST_SCORE:
                Instance.m_GameData.MyBestScore = value;

                SecurityPlayerPrefs.SetInt("GPGSmybestscore", Instance.m_GameData.MyBestScore);

                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_1", value);
                break;
            case 1:
                // 아직 이벤트 리더보드 기능 없음
                break;
            case GPGS_LEADERBOARD.HIGHEST_STAGE_NUMBER:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_2", value);
                break;
            case GPGS_LEADERBOARD.TOTAL_COLLECTED_STAR:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_3", value);
                break;
            case 4:
                Instance.m_GameData.MyBestConsecutiveVictories = value;

                SecurityPlayerPrefs.SetInt("GPGSmybestconsecutivevictories", Instance.m_GameData.MyBestConsecutiveVictories);

                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_4", value);
                break;
            case 5:
                GPGS_Manager.Instance.ReportScore("LEADERBOARD_ID_5", value);
                break;
        }
    }

    /// <summary>
    /// Finds the first achievement row of the given type, then steps index rows further on, so rows
    /// of one type must be contiguous and ordered by tier. It returns -1 if that row is past the
    /// table or belongs to another type. Example: with rows Stage 10, Stage 20, Star 5, type Stage
    /// gives 20 for index 1 and -1 for index 2. A type with no rows also gives -1.
    /// </summary>
    public int GPGS_AchievemenetNextValue(AchievementType type, int index)
    {
        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_achivement.Count; i++)
        {
            if (type == Singleton<TableDataManager>.Instance.m_achivement[i].type)
            {
                if(i + index >= Singleton<TableDataManager>.Instance.m_achivement.Count) { return -1; }
                if (Singleton<TableDataManager>.Instance.m_achivement[i + index].type != type)
                {
                    return -1;
                }
                else
                {
                    return Singleton<TableDataManager>.Instance.m_achivement[i + index].value;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Holds the threshold chosen in GPGS_AchivenmentCompare; as a field, it keeps its value
    /// between calls.
    /// </summary>
    int acv_value;
    /// <summary>
    /// Checks a reported value against the cached next threshold for its type and unlocks that tier
    /// when reached. Logged-out players and types with no further tier (-1) are skipped. Only one
    /// tier advances per call, so a value that passes two thresholds unlocks the second on a later
    /// call.
    /// </summary>
    public void GPGS_AchivenmentCompare(AchievementType type, int current_value)
    {
        if (m_GameData.LoginChk == false)
        {
            return;
        }

        switch (type)
        {
            case AchievementType.Stage:
                acv_value = AcvNextStage;
                break;

            case AchievementType.Star:
                acv_value = AcvNextStar;
                break;

            case AchievementType.Combo:
                acv_value = AcvNextCombo;
                break;

            case AchievementType.Score:
                acv_value = AcvNextScore;
                break;

            case AchievementType.Win:
                acv_value = AcvNextWin;
                break;

            case AchievementType.Winning_streaks:
                acv_value = AcvNextWinStreak;
                break;
        }
        if(acv_value == -1) { return; }

        if (current_value >= acv_value)
        {
            GPGS_AchivementUpdate(type);
        }
    }

    /// <summary>
    /// Next thresholds per achievement type, filled by GameSetting and refreshed after each unlock.
    /// </summary>
    public int AcvNextStage;
    public int AcvNextStar;
    public int AcvNextCombo;
    public int AcvNextScore;
    public int AcvNextWinStreak;
    public int AcvNextWin;

    /// <summary>
    /// Maps the type's current tier index to an achievement id. It then advances the index, saves
    /// it and refreshes the cached threshold before reporting the id at 100% through GPGS_Manager.
    /// Example: AcvStageIndex 0 reports ACHIEVEMENT_ID_STAGE_1, the index becomes 1, and
    /// AcvNextStage becomes the second Stage row's value.
    /// </summary>
    public void GPGS_AchivementUpdate(AchievementType type)
    {

        string acv_id = string.Empty;
        switch (type)
        {
            case AchievementType.Stage:
                switch (m_GameData.AcvStageIndex)
                {
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_STAGE_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_STAGE_2";
                        break;
                    case 2:
                        acv_id = "ACHIEVEMENT_ID_STAGE_3";
                        break;
                    case 3:
                        acv_id = "ACHIEVEMENT_ID_STAGE_4";
                        break;
                    case 4:
                        acv_id = "ACHIEVEMENT_ID_STAGE_5";
                        break;
                    case 5:
                        acv_id = "ACHIEVEMENT_ID_STAGE_6";
                        break;
                    case 6:
                        acv_id = "ACHIEVEMENT_ID_STAGE_7";
                        break;
                    default: break;
                }
                m_GameData.AcvStageIndex++;
                AcvNextStage = GPGS_AchievemenetNextValue(AchievementType.Stage, m_GameData.AcvStageIndex);
                SecurityPlayerPrefs.SetInt("AcvStageIndex", m_GameData.AcvStageIndex);

                break;
            case AchievementType.Star:
                switch (m_GameData.AcvStarIndex)
                {
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_STAR_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_STAR_2";
                        break;
                    case 2:
                        acv_id = "ACHIEVEMENT_ID_STAR_3";
                        break;
                    case 3:
                        acv_id = "ACHIEVEMENT_ID_STAR_4";
                        break;
                    case 4:
                        acv_id = "ACHIEVEMENT_ID_STAR_5";
                        break;
                    case 5:
                        acv_id = "ACHIEVEMENT_ID_STAR_6";
                        break;
                    case 6:
                        acv_id = "ACHIEVEMENT_ID_STAR_7";
                        break;
                    case 7:
                        acv_id = "ACHIEVEMENT_ID_STAR_8";
                        break;
                    case 8:
                        acv_id = "ACHIEVEMENT_ID_STAR_9";
                        break;
                    case 9:
                        acv_id = "ACHIEVEMENT_ID_STAR_10";
                        break;
                    default: break;
                }
                m_GameData.AcvStarIndex++;
                AcvNextStar = GPGS_AchievemenetNextValue(AchievementType.Star, m_GameData.AcvStarIndex);
                SecurityPlayerPrefs.SetInt("AcvStarIndex", m_GameData.AcvStarIndex);

                break;
            case AchievementType.Combo:
                switch (m_GameData.AcvComboIndex)
                {
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_COMBO_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_COMBO_2";
                        break;
                    case 2:
                        acv_id = "ACHIEVEMENT_ID_COMBO_3";
                        break;
                    case 3:
                        acv_id = "ACHIEVEMENT_ID_COMBO_4";
                        break;
                    case 4:
                        acv_id = "ACHIEVEMENT_ID_COMBO_5";
                        break;
                    default: break;
                }
                m_GameData.AcvComboIndex++;
                AcvNextCombo = GPGS_AchievemenetNextValue(AchievementType.Combo, m_GameData.AcvComboIndex);
                SecurityPlayerPrefs.SetInt("AcvComboIndex", m_GameData.AcvComboIndex);

                break;

            case AchievementType.Score:

                switch (m_GameData.AcvScoreIndex)
                {
                    // Putting default first does not change matching, since a C# switch selects by
                    // value, not by position.
                    default: break;
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_SCORE_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_SCORE_2";
                        break;
                    case 2:
                        acv_id = "ACHIEVEMENT_ID_SCORE_3";
                        break;
                    case 3:
                        acv_id = "ACHIEVEMENT_ID_SCORE_4";
                        break;
                    case 4:
                        acv_id = "ACHIEVEMENT_ID_SCORE_5";
                        break;
                    case 5:
                        acv_id = "ACHIEVEMENT_ID_SCORE_6";
                        break;
                    case 6:
                        acv_id = "ACHIEVEMENT_ID_SCORE_7";
                        break;
                    case 7:
                        acv_id = "ACHIEVEMENT_ID_SCORE_8";
                        break;
                }
                m_GameData.AcvScoreIndex++;
                AcvNextScore = GPGS_AchievemenetNextValue(AchievementType.Score, m_GameData.AcvScoreIndex);
                SecurityPlayerPrefs.SetInt("AcvScoreIndex", m_GameData.AcvScoreIndex);

                break;

            case AchievementType.Winning_streaks: // 연승
                switch (m_GameData.AcvWinningStreaksIndex)
                {
                    default: break;
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_WINSTREAK_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_WINSTREAK_2";
                        break;
                }
                m_GameData.AcvWinningStreaksIndex++;
                AcvNextWinStreak = GPGS_AchievemenetNextValue(AchievementType.Winning_streaks, m_GameData.AcvWinningStreaksIndex);
                SecurityPlayerPrefs.SetInt("AcvWinningStreaksIndex", m_GameData.AcvWinningStreaksIndex);

                break;

            case AchievementType.Win: // 승리
                switch (m_GameData.AcvWinIndex)
                {
                    default: break;
                    case 0:
                        acv_id = "ACHIEVEMENT_ID_WIN_1";
                        break;
                    case 1:
                        acv_id = "ACHIEVEMENT_ID_WIN_2";
                        break;
                    case 2:
                        acv_id = "ACHIEVEMENT_ID_WIN_3";
                        break;
                    case 3:
                        acv_id = "ACHIEVEMENT_ID_WIN_4";
                        break;
                    case 4:
                        acv_id = "ACHIEVEMENT_ID_WIN_5";
                        break;
                }
                m_GameData.AcvWinIndex++;
                AcvNextWin = GPGS_AchievemenetNextValue(AchievementType.Win, m_GameData.AcvWinIndex);
                SecurityPlayerPrefs.SetInt("AcvWinIndex", m_GameData.AcvWinIndex);

                break;

        }
        GPGS_Manager.Instance.ReportProgress(acv_id, 100.0f);
    }
}
