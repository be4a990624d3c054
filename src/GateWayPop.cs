/*
 * Offers to open a gate by paying gold. Init fills the texts, reads the unlock price from the
 * price table, and shows the player's gold and missing stars; UnlockClick either charges the price
 * and starts the next stage or opens the coin-empty popup.
 */
using UnityEngine;

public class GateWayPop : BackClickPop
{
    public UILabel title;
    public UILabel info1;
    public UILabel info2;
    public UILabel btn;
    public UILabel NeedStar_label;

    public int unlockgold = 0;

    public UILabel mygold;
    public UILabel needgold;

    public void Init()
    {
        title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(11);
        info1.text = Singleton<TableDataManager>.Instance.GetLocalizeText(12);
        info2.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
        btn.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
        unlockgold = Singleton<TableDataManager>.Instance.m_buyprice[13].buyprice;
        needgold.text = unlockgold.ToString();
        MyGoldSetting();
        NeedStar();
    }

    public void NeedStar()
    {
        // Example: NeedStar 30 with 25 stars shows "5"; the N0 format adds group separators to
        // larger numbers.
        NeedStar_label.text = (StageItemManager.Instance.NeedStar - GameManager.Instance.m_GameData.MyStar).ToString("N0");
    }

    public void MyGoldSetting()
    {
        mygold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
    }

    public void UnlockClick()
    {
        // Gold is deducted and saved before closing, and the stage behind the gate starts. When
        // gold is short, the coin-empty popup is pushed and nothing is charged.
        if (GameManager.Instance.m_GameData.MyGold >= unlockgold)
        {
            Singleton<SoundManager>.Instance.PlayEffect("buy");
            GameManager.Instance.m_GameData.MyGold -= unlockgold;
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
            WorldMapUI.instance.GoldRefresh();
            GameManager.Instance.unLockGoldCheck = true;
            GetComponent<Child_Pop>().MoveToTop();
            StageItemManager.Instance.NextStagePlay();
        }
        else
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_Manager.Poup_List.Coin_mpty_Pop;
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
