/*
 * Shows a one-button popup whose content comes from static fields that the caller sets before it
 * opens. Init reads those fields into the labels and sprite and plays the pop-in animation. OK, or
 * the back button, closes the popup and then runs and clears the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OneButtonPopup : BackClickPop
{
    #region [Modal Variables]

    /// <summary>
    /// Statics are shared by every instance and keep their values until overwritten, so each caller
    /// must set all of them.
    /// </summary>
    public static int TitleIndex = 0;
    public static int NoticeIndex = 0;
    public static int Count = 0;
    public static string ImageName = string.Empty;
    public static Action OKButtonAction = null;

    #endregion

    [SerializeField]
    private UILabel TitleText;

    [SerializeField]
    private UILabel NoticeText;

    [SerializeField]
    private UILabel CountText;

    [SerializeField]
    private UISprite ImageSprite;

    public virtual void Init()
    {
        TitleText.text = Singleton<TableDataManager>.Instance.GetLocalizeText(TitleIndex);

        // A negative index blanks the notice label.
        if (NoticeIndex >= 0)
        {
            NoticeText.text = Singleton<TableDataManager>.Instance.GetLocalizeText(NoticeIndex);
        }
        else
        {
            NoticeText.text = string.Empty;
        }

        // Zero still shows "+0"; only a negative count blanks the label.
        if (Count >= 0)
        {
            CountText.text = "+" + Count.ToString();
        }
        else
        {
            CountText.text = string.Empty;
        }

        ImageSprite.spriteName = ImageName;

        GetComponent<Animator>().Play("Parent_Scale_Pop");
    }

    public void ExitClick()
    {
        GetComponent<Parent_Pop>().ComeBackGame();
    }

    public override void BackButtonClick()
    {
        // The back button closes through Parent_Pop and then takes the same path as OK, so it also
        // runs the callback.
        ExitClick();
        OnOKClickButton();
    }

    /// <summary>
    /// The action is cleared after it runs so a later popup does not re-run an old callback. The
    /// popup closes first, since the action may open the next one.
    /// </summary>
    public void OnOKClickButton()
    {
        this.gameObject.SetActive(false);
        Popup_Manager.INSTANCE.Popup_Pop();

        if (OKButtonAction != null)
            OKButtonAction();

        OKButtonAction = null;
    }

    public void Show()
    {

    }
}
