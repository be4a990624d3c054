using UnityEngine;

/// <summary>
/// Ad-removal offer pushed by UI_WorldMap.StartUI. After the purchase InAppPurchaser closes it;
/// Popup_Pop then clears Popup_Manager.addfree_popupchk.
/// </summary>
public class AD_Free : BackClickPop
{
    public UILabel price;

    public void Init()
    {
        string strprice = InAppPurchaser.Instance.LocalePrice(ProductKind.free_ads);
        if (!strprice.Equals("null"))
        {
            price.text = strprice;
        }
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("AdsFree", "Shown", -1);
    }

    public void BuyClick()
    {
        SoundManager.Instance.PlayEffect("button_click");
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("AdsFree", "Clicked", -1);
        InAppPurchaser.Instance.BuyProduct(ProductKind.free_ads);
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
