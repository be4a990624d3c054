using UnityEngine;

/// <summary>
/// Food-truck reward shown over the result screen. While it is up the result screen does not show
/// its play buttons itself; closing it (Popup_Pop) calls GameResultPop.playbuttondisplay instead.
/// </summary>
public class RewardtruckPop : BackClickPop
{
    public void Init()
    {
        Popup_Manager.INSTANCE.popup_list[(int)Popup_list.Game_ResultPop].GetComponent<GameResultPop>().RewardTruckPopchk = true;
    }

    public void OkClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }

    public override void BackButtonClick()
    {
        OkClick();
    }
}
