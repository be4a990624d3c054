using UnityEngine;

/// <summary>
/// Google Play Games popup. PopUpSetting shows the sign-in state; GPGS_Manager calls it again after
/// a sign-in. Achievements and leaderboards sign in first when needed: the flag set here makes
/// GPGS_Manager.LoginCallBackGPGS open the chosen list once signed in.
/// </summary>
public class Game_Center : BackClickPop
{
    public GameObject loginbutton;
    public UILabel username;

    public void Init()
    {
        PopUpSetting();
    }

    public void PopUpSetting()
    {
        bool login = GPGS_Manager.Instance.checkLoginGPGS();

        loginbutton.SetActive(!login);
        username.gameObject.SetActive(login);
        if (login)
        {
            username.text = GPGS_Manager.Instance.GetNameGPGS();
        }
    }

    /// <summary>
    /// tryLoginGPGS saves the login and redraws this popup when the sign-in succeeds.
    /// </summary>
    public void LoginClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GPGS_Manager.Instance.tryLoginGPGS(PopUpSetting);
    }

    public void AchievementClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        if (GPGS_Manager.Instance.checkLoginGPGS())
        {
            GPGS_Manager.Instance.ShowAchievementsUI();
        }
        else
        {
            GameManager.Instance.m_Achivementloginchk = true;
            GPGS_Manager.Instance.LoginGPGS();
        }
    }

    public void LeaderBoardClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        if (GPGS_Manager.Instance.checkLoginGPGS())
        {
            GPGS_Manager.Instance.ShowLeaderboardUI();
        }
        else
        {
            GameManager.Instance.m_LeadBoardloginchk = true;
            GPGS_Manager.Instance.LoginGPGS();
        }
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
