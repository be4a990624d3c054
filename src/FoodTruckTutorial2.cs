/*
 * Second food-truck tutorial step. The finger hint moves from the first truck in CarPortManager's
 * list to the second, fades, and loops. FingerEnd hides the finger, while trucktutorialend leaves
 * it visible; both kill the loop and run tutorialend. That slides the talk box away and pops one
 * popup after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class FoodTruckTutorial2 : BackClickPop
{
    public UISprite Finger;
    public GameObject TalkBox;
    public GameObject skipbutton;
    private Sequence Finger_Seq;
    public void Init()
    {
        Singleton<SoundManager>.Instance.PlayEffect("popup", false, 1f);
        TalkBox.transform.localPosition = new Vector3(-700f, -332f, 0f);
        TalkBox.transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.OutSine);
        UILabel txt = TalkBox.GetComponentInChildren<UILabel>();
        txt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(148);
        skipbutton.SetActive(true);
        FingerMove();
        GoogleAnalytics_Manager.Instance.LogScreen("food tutorial2", -1);
    }
    public void FingerMove()
    {
        Finger.gameObject.SetActive(true);
        // m_MyFoodTruckList needs at least two trucks. The start point is read again on each loop
        // through the callback, but the move target is fixed when the tween is created.
        Finger.transform.localPosition = CarPortManager.Instance.m_MyFoodTruckList[0].gameObject.transform.localPosition;
        Finger_Seq = DOTween.Sequence();
        Finger_Seq.AppendCallback(delegate ()
        {
            Finger.transform.localPosition = CarPortManager.Instance.m_MyFoodTruckList[0].gameObject.transform.localPosition;
            Finger.color = Color.white;
        });
        Finger_Seq.Append(Finger.transform.DOLocalMove(CarPortManager.Instance.m_MyFoodTruckList[1].gameObject.transform.localPosition, 1f).SetEase(Ease.Linear));
        // The fade begins at 1 s, when the move finishes, so each loop lasts 1.2 s.
        Finger_Seq.Insert(1f, DOTween.ToAlpha(() => Finger.color, (Color _color) => Finger.color = _color, 0.0f, 0.2f));
        Finger_Seq.SetLoops(-1, LoopType.Restart);
    }
    public void FingerEnd()
    {
        Finger_Seq.Kill();
        Finger.gameObject.SetActive(false);
        StartCoroutine(tutorialend());
    }
    public void trucktutorialend()
    {
        Finger_Seq.Kill();
        StartCoroutine(tutorialend());
    }
    IEnumerator tutorialend()
    {
        TalkBox.transform.DOLocalMoveY(-800f, 0.1f).SetEase(Ease.Linear);
        skipbutton.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Popup_Manager.INSTANCE.Popup_Pop();
    }
    public override void BackButtonClick()
    {       
    }
}
