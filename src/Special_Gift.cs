using UnityEngine;

/// <summary>
/// Gift of gold. The opener hands the amount to GiftSetting before pushing popup 9; it is credited
/// there the way WorldMapUI.GoldSetting credits, and closing the popup (Popup_Pop) plays the world
/// map's gold animation, whose end counts the labels up by WorldMapUI.addmoney.
/// </summary>
public class Special_Gift : BackClickPop
{
    public UILabel giftgold;

    int m_gold;

    public void GiftSetting(int gold)
    {
        m_gold = gold;

        GameManager.Instance.m_GameData.MyGold += gold;
        WorldMapUI.instance.addmoney = gold;

        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
    }

    public void Init()
    {
        giftgold.text = m_gold.ToString("N0");
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
