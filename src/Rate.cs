/*
 * Rating request popup: Init fills its title, text and button from localized texts 5 to 7, and
 * both buttons clear m_ratepopchk before calling Child_Pop's MoveToTop.
 */
using UnityEngine;

public class Rate : BackClickPop
{
    public UILabel title;
    public UILabel info;
    public UILabel Btn;

    // Use this for initialization
    public void Init()
    {
        title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(5);
        info.text =  Singleton<TableDataManager>.Instance.GetLocalizeText(6);
        Btn.text = Singleton<TableDataManager>.Instance.GetLocalizeText(7);
    }

    public void moveToRate()
    {
       
        // m_ratechk makes the next OnResumePauseChk only restart the ad timer, so returning from
        // the rating page brings no pause popup or ad; the rating is also saved.
        GameManager.Instance.m_ratechk = true;
        GameManager.Instance.m_ratepopchk = false;
        SecurityPlayerPrefs.SetBool("raterecodechk", true);
        GameManager.Instance.m_GameData.RateRecodeChk = true;
        Application.OpenURL("market://details?id=com.example.puzzlegame");

        GetComponent<Child_Pop>().MoveToTop();
    }

    public void ExitClick()
    {
        GameManager.Instance.m_ratepopchk = false;
        GetComponent<Child_Pop>().MoveToTop();
    }

    public override void BackButtonClick()
    {
        ExitClick();
    }
}
