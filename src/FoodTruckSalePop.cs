/*
 * Adds a food truck of grade truckgrade to the carport, hides the carport's sale icon, closes this
 * popup and passes buy-price entry 11 to GoldSetting. Back just closes the popup.
 */
using UnityEngine;

public class FoodTruckSalePop : BackClickPop
{
    public CarPortTruck saletruck;
    public UILabel titletxt;
    public UILabel buytxt;
    public UILabel salegold;
    int truckgrade;

    public void Init()
    {
    }
    public void SaleResult()
    {
        CarPortManager.Instance.AddFoodTruck(truckgrade);      
        CarPortManager.Instance.SuperSaleIcon.gameObject.SetActive(false);
        GetComponent<Child_Pop>().MoveToTop();
        WorldMapUI.instance.GoldSetting(Singleton<TableDataManager>.Instance.m_buyprice[11].buyprice);
    }
    public void BuyClick()
    {
        Singleton<SoundManager>.Instance.PlayEffect("button_click", false, 1f);
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
