/*
 * Wraps Play Games sign-in, achievements, leaderboards and cloud saves behind a scene singleton
 * that Awake publishes as Instance and initializes at once. Sign-in goes through Social.localUser.
 * When a cloud save or load is asked for while signed out, OpenSavedGame records it in
 * m_SaveGameChk and starts sign-in, and the login callback reopens the save once sign-in succeeds.
 * Saving serializes GameManager's GameData to UTF-8 JSON and commits it, while loading reads the
 * bytes back, replaces GameData and refreshes the game. Each link of the save or load chain either
 * starts the next asynchronous step or hides the loading circle and shows a notice popup.
 */
using UnityEngine;
using System;

using GooglePlayGames.BasicApi.SavedGame;
using JsonFx.Json;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

using Jewel.Net;

public class GPGS_Manager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can only use it after this object's Awake has run.
    /// </summary>
    public static GPGS_Manager Instance;
    /// <summary>
    /// Set by LoginCallBackGPGS to its result and cleared by InitializeGPGS and LogoutGPGS.
    /// tryLoginGPGS and the LoginGPGS overload with a callback never touch it, so it can differ
    /// from Social.localUser.authenticated, which checkLoginGPGS reads.
    /// </summary>
    public bool bLogin { get; set; }

    /// <summary>
    /// The cloud operation to run after a sign-in that OpenSavedGame started; None means nothing is
    /// waiting.
    /// </summary>
    public enum SaveGameType
    {
        None,
        Save,
        Load
    }
    /// <summary>
    /// Written by OpenSavedGame just before it starts sign-in. The login callbacks reset it to None
    /// after acting on it, whether sign-in succeeded or failed.
    /// </summary>
    SaveGameType m_SaveGameChk;

    /// <summary>
    /// Initialization runs here rather than in Start, so Start methods in the scene already find
    /// the platform active when they call LoginGPGS.
    /// </summary>
    void Awake ()
    {
        Instance = this;
        //Initialize GPGS
        InitializeGPGS();
    }
    //Awake end

    public void InitializeGPGS ()
    {
        bLogin = false;

        // Saved games must be enabled here for PlayGamesPlatform.Instance.SavedGame to work in
        // OpenSavedGame. The invitation delegate dereferences RTMP_Manager.instance at this point,
        // so that manager must have set its instance before this Awake runs.
        var config = new PlayGamesClientConfiguration.Builder()
                .EnableSavedGames()
                .WithInvitationDelegate(
                    RTMP_Manager.instance.OnInvitationReceived)
                .Build();
        // InitializeInstance has to come before Activate so the activated platform uses this
        // configuration.
        PlayGamesPlatform.InitializeInstance(config);

        // Activate the Play Games platform. This will make it the default
        // implementation of Social.Active
        PlayGamesPlatform.Activate();

        // Turns on the plugin's verbose logging in every build, alongside this class's own
        // Debug.Log calls.
        PlayGamesPlatform.DebugLogEnabled = true;
    }

    //LogIn
    //================================================================================================================
    public void LoginGPGS()
    {
        // When the player is already signed in, LoginCallBackGPGS is not called, so its popup
        // refresh, UI opening and pending cloud work are skipped.
        if(!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(LoginCallBackGPGS);
        }
    }

    /// <summary>
    /// Reads the live authentication state rather than bLogin.
    /// </summary>
    public bool checkLoginGPGS()
    {
        if (Social.localUser.authenticated)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Runs callback once the player is signed in: at once if already authenticated, otherwise from
    /// the Authenticate answer, and only on success. On failure callback is never called. Unlike
    /// LoginCallBackGPGS, this path leaves bLogin and the achievement and leaderboard flags
    /// untouched, but it still resumes a pending cloud save or load.
    /// </summary>
    public void tryLoginGPGS( Action callback )
    {
        bool is_login_success = false;
        if ( !Social.localUser.authenticated )
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // 이걸 꼭 해줌으로 해서 팝업에 Google Play 로그인 및 연동 버튼 처리할 수 있음
                    GameManager.Instance.m_GameData.LoginChk = true;
                    SecurityPlayerPrefs.SetBool("Login", GameManager.Instance.m_GameData.LoginChk);
                    Popup_Manager.INSTANCE.popup_list[(int)Popup_list.gamecenter_login].GetComponent<Game_Center>().PopUpSetting();

                    // A save or load queued by OpenSavedGame while signed out is started here,
                    // before callback runs.
                    if(m_SaveGameChk != SaveGameType.None)
                        OpenSavedGame("jw_sd", m_SaveGameChk);

                    // The sign-in answers later, so the callback runs here once it succeeds.
                    callback();
                }
                // Cleared on success and failure alike, so a queued cloud operation is dropped
                // when sign-in fails.
                m_SaveGameChk = SaveGameType.None;
            });
        }
        else
        {
            is_login_success = true;
        }

        // is_login_success is only set on the already-signed-in branch, so this immediate call
        // never follows an Authenticate request.
        if ( is_login_success )
        {
            callback();
        }
    }

    /// <summary>
    /// An already signed-in player gets OnComplete(true, empty string) at once, with no new
    /// Authenticate call. Otherwise OnComplete is handed to Authenticate and receives its result
    /// and message. This path never runs LoginCallBackGPGS, so a pending m_SaveGameChk is not
    /// resumed here.
    /// </summary>
    public void LoginGPGS(System.Action<bool, string> OnComplete)
    {
        if(Social.localUser.authenticated)
        {
            if(OnComplete != null)
                OnComplete(true, string.Empty);
        }
        else
        {
            Social.localUser.Authenticate(OnComplete);
        }
    }

    /// <summary>
    /// Handler used by the parameterless LoginGPGS. On success it persists LoginChk under the
    /// "Login" key and opens achievements if m_Achivementloginchk is set, or else leaderboards if
    /// m_LeadBoardloginchk is set. It then resumes a queued cloud operation. When both flags are
    /// set, only achievements open.
    /// </summary>
    public void LoginCallBackGPGS(bool result)
    {
        bLogin = result;
        if(result == true)
        {
            Debug.Log("로그인!");
            GameManager.Instance.m_GameData.LoginChk = true;
            SecurityPlayerPrefs.SetBool("Login",GameManager.Instance.m_GameData.LoginChk);
            if(GameManager.Instance.m_Achivementloginchk)
            {
                Popup_Manager.INSTANCE.popup_list[(int)Popup_list.gamecenter_login].GetComponent<Game_Center>().PopUpSetting();
                ShowAchievementsUI();
            }
            else if(GameManager.Instance.m_LeadBoardloginchk)
            {
                Popup_Manager.INSTANCE.popup_list[(int)Popup_list.gamecenter_login].GetComponent<Game_Center>().PopUpSetting();
                ShowLeaderboardUI();
            }
            if(m_SaveGameChk != SaveGameType.None)
                OpenSavedGame("jw_sd", m_SaveGameChk);
        }
        else
            Debug.Log("로그인 실패!!!!");

        // The request flags and the queued cloud operation are cleared whatever the result, so a
        // later sign-in does not reopen a UI or repeat a save the player asked for earlier.
        GameManager.Instance.m_Achivementloginchk = false;
        GameManager.Instance.m_LeadBoardloginchk = false; 
        m_SaveGameChk = SaveGameType.None;
    }

    public void LogoutGPGS()
    {
        if(Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).SignOut();
            Debug.Log("로그 아웃!!!");
            bLogin = false;
        }
    }

    //Get UserID, UserImage, UserName
    //================================================================================================================
    public string GetIDGPGS()
    {
        // Returns null rather than an empty id when signed out; the image and name getters below
        // follow the same rule.
        if(Social.localUser.authenticated)
        {
            return Social.localUser.id;
        }
        else
            return null;
    }
    
    public Texture2D GetImageGPGS()
    {
        if(Social.localUser.authenticated)
        {
            return Social.localUser.image;
        }
        else
            return null;
    }

    public string GetNameGPGS()
    {
        if(Social.localUser.authenticated)
        {
            return Social.localUser.userName;
        }
        else
            return null;
    }

    //업적

    // Update Achievements
    //================================================================================================================
    public void ShowAchievementsUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    /// <summary>
    /// The banner is hidden before the report and shown again as soon as the call returns, not when
    /// the callback fires, because the report completes asynchronously. Both banner steps are
    /// skipped during a PVP match. _value defaults to 100, the progress percentage that unlocks a
    /// standard achievement.
    /// </summary>
    public void ReportProgress(string _id, float _value = 100)
    {
        if(!Jewel.Net.PVP_Manager.Instance.isPlayingPVP)
            AdMob_Manager.Instance.AdMob_Banner_Hide();

        PlayGamesPlatform.Instance.ReportProgress(_id,_value,(bool success) =>
                                                         {
            if(success)
                Debug.Log("AchieveProgress Success");
            else
                Debug.Log("AchieveProgress Fail");
        } );


        if(!Jewel.Net.PVP_Manager.Instance.isPlayingPVP)
            AdMob_Manager.Instance.AdMob_Banner_Show();
    }

    /// <summary>
    /// Adds _step steps to an incremental achievement; the outcome is only logged.
    /// </summary>
    public void IncrementAchievement(string _id, int _step)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(_id, _step, (bool success) => {
            if(success) Debug.Log ("IncrementAchieve Success");
            else Debug.Log ("IncrementAchieve Fail");
        });
    }

    //리더보드
    // LeaderBoard
    // ========================================================================================================================================================
    public void ShowLeaderboardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    /// <summary>
    /// Opens the leaderboard UI on the single board lb_id instead of the list of all boards.
    /// </summary>
    public void ShowLeaderBoardUI_One(string lb_id)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(lb_id);
    }

    public void ReportScore(string _id, long _value)
    {
        // The platform call takes the score first and the board id second, the reverse of this
        // method's parameters.
        PlayGamesPlatform.Instance.ReportScore(_value,_id,(bool success) =>
                                                      {
            if(success)
                Debug.Log("ReportScore Success : " + _id);
            else
                Debug.Log("ReportScore Fail : " + _id);
        });
    }

    /// <summary>
    /// Skipped in the editor and when signed out, so getHighScoreFromLeaderboard only runs on a
    /// device with a signed-in player.
    /// </summary>
    public void loadLeaderboards()
    {
        if(Application.isEditor) return;
        if(Social.localUser.authenticated)
        {
            getHighScoreFromLeaderboard();
        }
    }

    void getHighScoreFromLeaderboard()
    {
    }
    // ========================================================================================================================================================


    // 클라우드 세이브
    // ========================================================================================================================================================

    public void OpenSavedGame(string filename, SaveGameType type, bool loginIfNeeded = true, LoadingType loading = LoadingType.Circle )
    {
		// When signed in, shows the loading indicator in the requested style and opens filename,
		// choosing the save or read callback by type; any type other than Save, None included,
		// opens for reading. When signed out, queues type in m_SaveGameChk and starts sign-in so
		// the login callback calls this again, then with the default Circle style. With
		// loginIfNeeded false the request is dropped. Callers in this class always pass "jw_sd".
		if (Social.localUser.authenticated)
        {
            Loading.Instance.SetShow(true, loading);
            var savedGame = PlayGamesPlatform.Instance.SavedGame;
            if(type == SaveGameType.Save)
            {
                // Both branches read the cache first and fall back to the network, and resolve any
                // conflict by taking the unmerged version, so the callback receives one resolved
                // metadata object.
                savedGame.OpenWithAutomaticConflictResolution(filename, 
                                                              DataSource.ReadCacheOrNetwork, 
                                                              ConflictResolutionStrategy.UseUnmerged, 
                                                              OnSavedGameOpenedToSave);
            }
            else
            {
                savedGame.OpenWithAutomaticConflictResolution(filename, 
                                                              DataSource.ReadCacheOrNetwork, 
                                                              ConflictResolutionStrategy.UseUnmerged, 
                                                              OnSavedGameOpenedToRead);
            }
        }
        else if(loginIfNeeded)
        {
            m_SaveGameChk = type;
            LoginGPGS();
        }
    }

    /// <summary>
    /// First link of the save chain. On a successful open it calls LoadData_PlayerPrefs(true) on
    /// m_GameData, serializes the object with DataManager, encodes the JSON as UTF-8 and passes the
    /// bytes to SaveGameData. On failure it hides the loading circle and shows text 193 tagged
    /// 1011, a code used only for this step.
    /// </summary>
    void OnSavedGameOpenedToSave(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success && game != null)
        {
            GameManager.Instance.m_GameData.LoadData_PlayerPrefs(true);
            string jsonstr = DataManager.Serialize<GameData>(GameManager.Instance.m_GameData);
            Debug.Log("세이브" + jsonstr);
            byte[] savedData = System.Text.Encoding.UTF8.GetBytes (jsonstr);
            // The played time written to the metadata is the current time of day, not an
            // accumulated total: saving at 14:30 records 14 h 30 min.
            TimeSpan playedTime = DateTime.Now.TimeOfDay;
            SaveGameData(game, savedData, playedTime);
        }
        else
        {
            Loading.Instance.SetShow(false, LoadingType.Circle);
            Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(193) + "1011", null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    /// <summary>
    /// Commits savedData with new metadata holding that played time and a description stamped with
    /// DateTime.Now; OnSavedGameWritten ends the chain.
    /// </summary>
    void SaveGameData(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        SavedGameMetadataUpdate.Builder builder;
        builder = new SavedGameMetadataUpdate.Builder();

        builder = builder
            .WithUpdatedPlayedTime(totalPlaytime)
                .WithUpdatedDescription("Saved game at " + DateTime.Now);

        SavedGameMetadataUpdate updatedMetadata = builder.Build ();
        savedGameClient.CommitUpdate(game, updatedMetadata, savedData, OnSavedGameWritten);
    }

    
    /// <summary>
    /// Last link of the save chain; the loading circle is hidden in both outcomes. The success
    /// notice (text 192) and the failure notice (text 193 tagged 1012) are both suppressed while
    /// the shop, item shop or daily mission popup is current, so neither notice replaces those
    /// popups.
    /// </summary>
    void OnSavedGameWritten (SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Loading.Instance.SetShow(false, LoadingType.Circle);
        if (status == SavedGameRequestStatus.Success)
        {
            if(Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.ITEM_SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.DAILYMISSION)
            {
                Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
                Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(192), null);
                Popup_Manager.INSTANCE.Popup_Push();
            }
        }
        else if(Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.ITEM_SHOP && Popup_Manager.INSTANCE.popup_index != (int)POPUP_TYPE.DAILYMISSION)
        {
            Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(193) + "1012", null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    /// <summary>
    /// First link of the load chain. On a failed open it hides the loading circle and shows text
    /// 196 tagged 1021; otherwise LoadGameData continues and the circle stays up.
    /// </summary>
    public void OnSavedGameOpenedToRead(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success && game != null)
        {
            LoadGameData(game);
        }
        else
        {
            Loading.Instance.SetShow(false, LoadingType.Circle);
            Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(196) + "1021", null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    /// <summary>
    /// Reads the whole saved file as bytes, which are delivered to OnSavedGameDataRead.
    /// </summary>
    void LoadGameData(ISavedGameMetadata game)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.ReadBinaryData (game, OnSavedGameDataRead);
    }

    /// <summary>
    /// Last link of the load chain; the loading circle is hidden in both outcomes.
    /// </summary>
    void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        Loading.Instance.SetShow(false, LoadingType.Circle);
        if (status == SavedGameRequestStatus.Success)
        {
            // The bytes are read as UTF-8 JSON, the same encoding the save chain writes. The
            // result replaces GameManager's GameData object outright, and that object is then
            // written back to PlayerPrefs.
            GameManager.Instance.m_GameData = JsonReader.Deserialize<GameData>(System.Text.Encoding.UTF8.GetString(data));
            GameManager.Instance.m_GameData.SaveData_PlayerPrefs(true);
            // With the data replaced, game settings, the ad banner, stage items and the world map
            // are refreshed from it before the success notice (text 195) is shown. The banner is
            // destroyed only when the loaded data has AdsFreeChk set.
            GameManager.Instance.GameSetting();
            if(GameManager.Instance.m_GameData.AdsFreeChk)
                AdMob_Manager.Instance.AdMob_Banner_Destory();
            StageItemManager.Instance.Init();
            UI_WorldMap.Instance.MyDataSetting();
            Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(195), null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
        else
        {
            // A failed read keeps the current GameData and shows text 196 tagged 1022, which tells
            // it apart from the failed open in OnSavedGameOpenedToRead.
            Popup_Manager.INSTANCE.popup_index = (int)POPUP_TYPE.NOTICE;
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.NOTICE].GetComponent<NoticePop>().notice_setting(Singleton<TableDataManager>.Instance.GetLocalizeText(196) + "1022", null);
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    // ========================================================================================================================================================
}
