/*
 * Wraps Unity's Social API for sign-in, achievements, leaderboards and a saved-game loading step.
 * Awake sets the static Instance, so the last component to wake wins. LoginGC authenticates only
 * when the local user is not yet signed in; the callback records the login in GameManager data and
 * SecurityPlayerPrefs and may open the achievements UI. ReportProgress and ReportScore strip
 * hyphens from IDs and only log the outcome. OpenSavedGame starts a coroutine that may show a
 * loading icon, then waits briefly.
 */
using System;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.Apple.ReplayKit;
using UnityEngine.SocialPlatforms;

public class GCIC_Manager : MonoBehaviour {
    public static GCIC_Manager Instance;
    private GCIC_Manager.SaveGameType m_SaveGameChk;

    public enum SaveGameType
    {
        None,
        Save,
        Load
    }

    

    void Awake()
    {
       
        Instance = this;
    }

    #region 공통함수

    public bool isLogin()
    {
        return Social.localUser.authenticated;
    }

	public void LoginGC()
    {
			
			if(!(Social.localUser.authenticated)){
				Social.localUser.Authenticate(LoginCallBackGPGS);
			}
    }

	public void LoginCallBackGPGS(bool result)
    {
        // Counts as success if either the callback reports true or the user is already
        // authenticated.
        if (result || Social.localUser.authenticated)
        {
            //login success
            Debug.Log("로그인!");
            GameManager.Instance.m_GameData.LoginChk = true;
            SecurityPlayerPrefs.SetBool("Login", true);

            // When this GameManager flag is set, the achievements screen opens straight after a
            // successful login.
            if (GameManager.Instance.m_Achivementloginchk)
            {
                this.ShowAchievementsUI();
            }
        }
        else
        {
            //login fail
            Debug.Log("로그인 실패!!!!");
        }
    }	

    public void LogoutGPGS()
    {
    }

    #endregion





    #region 구글 플레이게임 서비스 - Achievement

    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// The progress defaults to 100, which Social.ReportProgress treats as fully complete.
    /// </summary>
    public void ReportProgress(string _id,float _value = 100.0f)
    {
        // Hyphens are removed before reporting, so "a-b-c" is sent as "abc"; ReportScore does the
        // same.
        _id = _id.Replace("-", "");
        Social.ReportProgress(_id,_value, (bool success) => {
            
            if (success)
            {
                Debug.Log("AchieveProgress Success");
            }
            else
            {
                Debug.Log("AchieveProgress Fail");
            }
        });
    }
    #endregion

    #region 구글 플레이게임 서비스 - Leaderboard

    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    public void ReportScore(string _id,long _value)
    {
        _id = _id.Replace("-", "");
        Social.ReportScore(_value, _id, (bool success) => {
           // handle success or failure
           if (success)
            {
                Debug.Log("ReportScore Success : " + _id);
            }
            else
            {
                Debug.Log("ReportScore Fail : " + _id);
            }
        });
    }
    #endregion


    #region 구글 플레이게임 - SavedGame

    public void OpenSavedGame(SaveGameType type,LoadingType loading = LoadingType.Circle)
    {
        StartCoroutine(this.OpenSavedGame_iOS(type, loading));
    }

    IEnumerator OpenSavedGame_iOS(SaveGameType type,LoadingType loading = LoadingType.Circle)  
    {
        // The loading icon is shown unless the current popup is Quit, StageInfo or Suggest.
        if (Popup_Manager.INSTANCE.popup_index != (int)Popup_Manager.Popup_List.Quit && Popup_Manager.INSTANCE.popup_index != (int)Popup_Manager.Popup_List.StageInfo
        && Popup_Manager.INSTANCE.popup_index != (int)Popup_Manager.Popup_List.Suggest)
        {
            Loading.Instance.SetShow(true, LoadingType.Icon);
        }
        // Waits 0.4 seconds, after which the coroutine ends.
        yield return new WaitForSeconds(0.4f);
       
    }
    #endregion
}
