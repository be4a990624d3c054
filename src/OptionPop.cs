using UnityEngine;

/// <summary>
/// Options: sound, effect and push switches kept in GameData, and the way to the language list,
/// the guide, the game-centre popup, coupons, server backup/restore and the cloud save.
/// Popup_Pop runs Init again whenever this popup is shown again from under another one.
/// </summary>
public class OptionPop : BackClickPop
{
    public GameObject bgmcheck;
    public GameObject effectcheck;
    public GameObject notificationcheck;

    // NetWorkManager writes the coupon result texts into the input's label.
    public UIInput couponinput;
    public UILabel lb_InputField;

    // The restore asks for the id the backup was made under; this device's id is shown for that.
    public UIInput restoreinput;
    public UILabel uuidlabel;

    public void Init()
    {
        bgmcheck.SetActive(GameManager.Instance.m_GameData.Bg_Snd);
        effectcheck.SetActive(GameManager.Instance.m_GameData.Effect_Snd);
        notificationcheck.SetActive(GameManager.Instance.m_GameData.Notification == 1);
        uuidlabel.text = Native_Brige.GetUUID();
    }

    public void BgmClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GameManager.Instance.m_GameData.Bg_Snd = !GameManager.Instance.m_GameData.Bg_Snd;
        SecurityPlayerPrefs.SetBool("isBGM", GameManager.Instance.m_GameData.Bg_Snd);
        bgmcheck.SetActive(GameManager.Instance.m_GameData.Bg_Snd);
    }

    public void EffectClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GameManager.Instance.m_GameData.Effect_Snd = !GameManager.Instance.m_GameData.Effect_Snd;
        SecurityPlayerPrefs.SetBool("isEffect", GameManager.Instance.m_GameData.Effect_Snd);
        effectcheck.SetActive(GameManager.Instance.m_GameData.Effect_Snd);
    }

    /// <summary>
    /// Notification is 1 when push notices are on and 0 when off.
    /// </summary>
    public void NotificationClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GameManager.Instance.m_GameData.Notification = GameManager.Instance.m_GameData.Notification == 1 ? 0 : 1;
        SecurityPlayerPrefs.SetInt("notification", GameManager.Instance.m_GameData.Notification);
        IGAWorks_Manager.instance.SetNotificationIcon(GameManager.Instance.m_GameData.Notification == 1);
        notificationcheck.SetActive(GameManager.Instance.m_GameData.Notification == 1);
    }

    public void LanguageClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.LanguageOption;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void GameInfoClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.infodake;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    public void GameCenterClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.gamecenter_login;
        Popup_Manager.INSTANCE.Popup_Push();
    }

    /// <summary>
    /// The answer comes back to NetWorkManager: a good coupon closes this popup and credits the gold,
    /// a bad one writes its reason into lb_InputField.
    /// </summary>
    public void CouponClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        NetWorkManager.instance.Req_confirmCoupon(couponinput.value);
    }

    /// <summary>
    /// Sends the GameData JSON built the way the cloud save builds it; NetWorkManager hides the
    /// loading circle and shows the notice when the server answers.
    /// </summary>
    public void BackupClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Loading.Instance.SetShow(true, LoadingType.Circle);
        GameManager.Instance.m_GameData.LoadData_PlayerPrefs(true);
        NetWorkManager.instance.Req_userDataBackup(DataManager.Serialize<GameData>(GameManager.Instance.m_GameData));
    }

    public void RestoreClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        Loading.Instance.SetShow(true, LoadingType.Circle);
        NetWorkManager.instance.Req_userDataRestore(restoreinput.value);
    }

    public void CloudSaveClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GPGS_Manager.Instance.OpenSavedGame("jw_sd", GPGS_Manager.SaveGameType.Save);
    }

    public void CloudLoadClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GPGS_Manager.Instance.OpenSavedGame("jw_sd", GPGS_Manager.SaveGameType.Load);
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
