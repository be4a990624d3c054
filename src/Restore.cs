/*
 * Price row for a purchase button: Init stores the item index, PaySetting writes the price label,
 * and a click starts the free_ads purchase only when the index is 6.
 */
using UnityEngine;

public class Restore : MonoBehaviour
{
    public UISprite m_restorebg;
    public int itemindex;

    public UILabel pricetxt;

    public void Init(int index)
    {
        itemindex = index;
    }
    public void PaySetting(string pay)
    {
        pricetxt.text = pay;
    }

    public void BuyCoinClick()
    {

        Debug.Log("itemindex ::::::" + itemindex);
        if (itemindex == 6)
        {
            InAppPurchaser.Instance.BuyProduct(ProductKind.free_ads);
        }
      
    }
}
