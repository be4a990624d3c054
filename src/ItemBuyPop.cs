using UnityEngine;

/// <summary>
/// Buys one booster with gold during a match. The opener (the match UI) sets BuyItem before
/// pushing popup 15. The prices are Table/8_buyprice rows ItemPriceRow + booster (Hammer, Bomb,
/// Lightning), the block between the continue prices (rows 1-3) and the star gold (rows 7-9).
/// </summary>
public class ItemBuyPop : BackClickPop
{
    public static CashItem BuyItem = CashItem.None;

    const int ItemPriceRow = 4;

    public UISprite itemsprite;
    public UILabel pricelabel;
    public UILabel mygold;

    int itemprice;

    public void Init()
    {
        itemprice = Singleton<TableDataManager>.Instance.m_buyprice[ItemPriceRow + (int)BuyItem].buyprice;

        // Booster sprites are numbered from 1, as in DailyRewardPop: Hammer is "item_01".
        itemsprite.spriteName = string.Format("item_0{0}", (int)BuyItem + 1);
        pricelabel.text = itemprice.ToString("N0");
        mygold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
    }

    /// <summary>
    /// Short of gold, the shop opens instead and nothing is charged.
    /// </summary>
    public void BuyClick()
    {
        if (GameManager.Instance.m_GameData.MyGold >= itemprice)
        {
            Singleton<SoundManager>.Instance.PlayEffect("buy");
            GameManager.Instance.m_GameData.MyGold -= itemprice;
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

            int itemindex = (int)BuyItem;
            GameManager.Instance.m_GameData.MyItemCnt[itemindex]++;
            SecurityPlayerPrefs.SetInt("MyItem" + itemindex, GameManager.Instance.m_GameData.MyItemCnt[itemindex]);

            UI_ThreeMatch.Instance.CashItemUpdate(itemindex);
            GetComponent<Child_Pop>().MoveToTop();
        }
        else
        {
            Popup_Manager.INSTANCE.popup_index = (int)Popup_list.ShopPop;
            Popup_Manager.INSTANCE.Popup_Push();
        }
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
