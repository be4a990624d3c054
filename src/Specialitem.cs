/*
 * Fills one package-shop entry from the package table row at the given index and shows either a
 * sold-out layout or an on-sale layout. The price label starts as the table's dollar price and is
 * replaced by the store's localized price when one comes back. Init must run before
 * SpecialbuyClick, because it stores itemindex, and both the sold-out check and the purchase call
 * read that field. Indices 0 to 3 pair with four purchase flags in game data and four product
 * kinds.
 */
using UnityEngine;
using System;
using System.IO.Compression;
using Random = UnityEngine.Random;

public class Specialitem : MonoBehaviour
{
    public UILabel goldcnt;
    public UILabel itemsetcnt;
    public UISprite closebg;
    public UISprite specialkind;
    public UILabel oktxt;
    public UILabel price;
    public UILabel closebutton;
    [SerializeField] GameObject SoldOutBoard;
    [SerializeField] GameObject SellBoard;

    public int itemindex;
    public UISprite goldcoin;


    public void Init(int index)
    {
        itemindex = index;
        goldcnt.text = Singleton<TableDataManager>.Instance.m_packageitem[index].glodcnt.ToString("N0");
        itemsetcnt.text = "Set x " + Singleton<TableDataManager>.Instance.m_packageitem[index].itemcnt.ToString();
        oktxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(201);
        closebutton.text = Singleton<TableDataManager>.Instance.GetLocalizeText(222);
        price.text = "$" + Singleton<TableDataManager>.Instance.m_packageitem[index].price;
        // The product kind is found by offsetting package_1 by the index, so index 2 gives the
        // value two past package_1.
        string strprice = InAppPurchaser.Instance.LocalePrice((ProductKind)(ProductKind.package_1 + index));

        // When the store returns the literal text "null", the table price set just above stays on
        // the label.
        if (!strprice.Equals("null"))
        {
            price.text = strprice;
        }

        specialkind.spriteName = GetKindSpriteName(index);
        // The coin sprite suffix is 3 plus the index, so index 0 gives "gold_03" and index 3 gives
        // "gold_06".
        goldcoin.spriteName = "gold_0" + (3 + index);
        if (isSoldOut())
        {
           
            SoldOutBoard.SetActive(true);
            SellBoard.SetActive(false);
            closebg.gameObject.SetActive(true);
            closebutton.gameObject.SetActive(true);
            oktxt.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
        }
        else
        {
            SoldOutBoard.SetActive(false);
            SellBoard.SetActive(true);
            closebg.gameObject.SetActive(false);
            closebutton.gameObject.SetActive(false);
            oktxt.gameObject.SetActive(true);
            price.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Indices 0 to 3 pick a coloured bar sprite; any other index gives an empty sprite name.
    /// </summary>
    private string GetKindSpriteName(int index)
    {
        string resource = "popup_base_bar_{0}";
        switch (index)
        {
            case 0: return string.Format(resource, "green");
            case 1: return string.Format(resource, "blue");
            case 2: return string.Format(resource, "red");
            case 3: return string.Format(resource, "gold");
            default: return string.Empty;
        }
    }
    /// <summary>
    /// Returns true only when the bought flag paired with itemindex is set. An index outside 0 to 3
    /// never counts as sold out.
    /// </summary>
    bool isSoldOut()
    {
        if(GameManager.Instance.m_GameData.Packageitem1buychk&&itemindex==0)
        {
            return true;
        }
        if (GameManager.Instance.m_GameData.Packageitem2buychk && itemindex == 1)
        {
            return true;
        }
        if (GameManager.Instance.m_GameData.Packageitem3buychk && itemindex == 2)
        {
            return true;
        }
        if (GameManager.Instance.m_GameData.Packageitem4buychk && itemindex == 3)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the click sound, then starts the purchase for the package paired with itemindex. Any
    /// other index only plays the sound.
    /// </summary>
    public void SpecialbuyClick()
    {
        Singleton<SoundManager>.Instance.PlayEffect("button_click", false, 1f);
        switch (itemindex)
        {
            case 0:

                InAppPurchaser.Instance.BuyProduct(ProductKind.package_1);
                break;
            case 1:
                InAppPurchaser.Instance.BuyProduct(ProductKind.package_2);
                break;
            case 2:
                InAppPurchaser.Instance.BuyProduct(ProductKind.package_3);
                break;
            case 3:
                InAppPurchaser.Instance.BuyProduct(ProductKind.package_4);
                break;
        }

    }
}
