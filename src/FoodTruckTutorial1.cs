/*
 * First food-truck tutorial step. Init slides a talk box in with localized text and starts a
 * looping finger hint that drags left and fades. Tapping the truck icon runs tutorialend, which
 * slides the box away, kills the loop, waits 0.2 s, pops two popups, switches to the carport state
 * and sets up the tutorial truck there. Back and skip do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class FoodTruckTutorial1 : BackClickPop
{
    public GameObject gotocarport;
    public GameObject TalkBox;
    public UISprite Finger;
    Sequence Finger_Seq;
    public GameObject skipbutton;
    public void Init()
    {
        Singleton<SoundManager>.Instance.PlayEffect("popup", false, 1f);
        // The box starts 700 units to the left and reaches x 0 in 0.15 s.
        TalkBox.transform.localPosition = new Vector3(-700f, -123f, 0f);
        TalkBox.transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.OutSine);
        UILabel txt = TalkBox.GetComponentInChildren<UILabel>();
        txt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(147);
        skipbutton.SetActive(true);
        FingerMove();
        GoogleAnalytics_Manager.Instance.LogScreen("food tutorial1", -1);
    }
    public void FingerMove()
    {
        Finger.gameObject.SetActive(true);
        Finger.transform.localPosition = new Vector3(-23f, -317f, 0f);
        // The finger sequence loops forever until it is killed in tutorialend.
        Finger_Seq = DOTween.Sequence();
        Finger_Seq.AppendCallback(delegate ()
        {
            Finger.transform.localPosition = new Vector3(-23f, -317f, 0f);
            Finger.color = Color.white;
        });
        Finger_Seq.Append(Finger.transform.DOLocalMove(new Vector3(-52f, -317f, 0f), 0.3f).SetEase(Ease.Linear));
        // The fade starts at 0.3 s, when the move ends, and lasts 0.2 s. Each loop therefore takes
        // 0.5 s before the callback resets the finger.
        Finger_Seq.Insert(0.3f, DOTween.ToAlpha(() => Finger.color, (Color _color) => Finger.color = _color, 0.0f, 0.2f));
        Finger_Seq.SetLoops(-1, LoopType.Restart);
    }
    public void TruckIconClick()
    {   
        StartCoroutine(tutorialend());
    }
    IEnumerator tutorialend()
    {
        GameManager.Instance.gameresultchk = true;
        skipbutton.SetActive(false);
        TalkBox.transform.DOLocalMoveY(-800f, 0.1f).SetEase(Ease.Linear);
        Finger_Seq.Kill();
        Finger.gameObject.SetActive(false);
        // The 0.2 s wait outlasts the 0.1 s slide-out before the popups are removed.
        yield return new WaitForSeconds(0.2f);
        Popup_Manager.INSTANCE.Popup_Pop();
        Popup_Manager.INSTANCE.Popup_Pop();
        GameManager.Instance.SetGameState(GAMESTATE.CarPort);
        CarPortManager.Instance.tutorialturcksetting();
    }
    public void SkipClick()
    {
    }
    public override void BackButtonClick()
    {
    }
}
