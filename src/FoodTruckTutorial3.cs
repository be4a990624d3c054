/*
 * Third food-truck tutorial step, with no finger hint. Init slides in the talk box with localized
 * text and shows the done button. Pressing that button, or back while it is shown, hides it,
 * slides the box down and pops the popup after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class FoodTruckTutorial3 : BackClickPop
{
    public GameObject TalkBox;
    public UISprite donebutton;
    public void Init()
    {
        Singleton<SoundManager>.Instance.PlayEffect("popup", false, 1f);
        TalkBox.transform.localPosition = new Vector3(-700f, -332f, 0f);
        TalkBox.transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.OutSine);
        donebutton.gameObject.SetActive(true);
        UILabel txt = TalkBox.GetComponentInChildren<UILabel>();
        txt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(149);
        GoogleAnalytics_Manager.Instance.LogScreen("food tutorial3", -1);
    }
    public void DonebtnClick()
    {
        StartCoroutine(tutorialend());
    }
    IEnumerator tutorialend()
    {
        // Hiding the button first also keeps back from starting a second close.
        donebutton.gameObject.SetActive(false);
        TalkBox.transform.DOLocalMoveY(-800f, 0.1f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        Popup_Manager.INSTANCE.Popup_Pop();
    }

    public override void BackButtonClick()
    {
        // Back acts like the done button, while that button is still shown.
        if (donebutton.gameObject.activeSelf)
            DonebtnClick();
    }
}
