using UnityEngine;
using DG.Tweening;

public class FoodTruckTutorial4 : BackClickPop
{
    public UISprite Finger;
    private Sequence Finger_Seq;
    public void Init()
    {
        GoogleAnalytics_Manager.Instance.LogScreen("food tutorial4", -1);
        FingerMove();
    }
    /// <summary>
    /// The finger moves 20 units left over 1 s and loops until the popup closes.
    /// </summary>
    public void FingerMove()
    {
        Finger.gameObject.SetActive(true);
        Finger.transform.localPosition = new Vector3(-160f, 487f, 0f);
        Finger_Seq = DOTween.Sequence();
        Finger_Seq.AppendCallback(delegate ()
        {
            Finger.transform.localPosition = new Vector3(-160f, 487f, 0f);
            Finger.color = Color.white;
        });
        Finger_Seq.Append(Finger.transform.DOLocalMove(new Vector3(-180f, 487f, 0f), 1f).SetEase(Ease.Linear));
        // The fade starts at 0.2 s and ends at 0.4 s, so the finger stays invisible for the rest
        // of each 1 s loop.
        Finger_Seq.Insert(0.2f, DOTween.ToAlpha(() => Finger.color, (Color _color) => Finger.color = _color, 0.0f, 0.2f));
        Finger_Seq.SetLoops(-1, LoopType.Restart);
    }
    public void trucktutorialend()
    {
    }
    void OnDisable()
    {
        // Init starts the finger again when the popup is shown again.
        Finger_Seq.Kill();
    }
    public override void BackButtonClick()
    {
        trucktutorialend();
    }
}
