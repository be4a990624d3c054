using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Gold shop. Rows follow Table/5_store from row 0 and buy ProductKind.gold_1 onward; the ad-removal
/// row (Restore) comes after them. A paid row is credited by InAppPurchaser through GoldSetting, and
/// the reward animation's end event (dailyrewardgoldani) counts the label up through AddMyGold.
/// </summary>
public class ShopPop : BackClickPop
{
    public UILabel mygold;
    public List<UILabel> goldlabel = new List<UILabel>();
    public List<UILabel> pricelabel = new List<UILabel>();
    public Restore restore;
    public UILabel freecointime;
    public UISprite dailyrewardgold;

    int addmoney;
    int nowMoney;
    int movegab;

    public void Init()
    {
        // Read by InAppPurchaser and dailyrewardgoldani; Popup_Pop clears it when the shop closes.
        Popup_Manager.INSTANCE.shoppopchk = true;

        mygold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");

        for (int i = 0; i < goldlabel.Count; i++)
        {
            ShopList row = Singleton<TableDataManager>.Instance.m_ShopList[i];

            // During the super sale InAppPurchaser credits salegold, so the row shows it.
            if (Singleton<TimeManager>.Instance.supersaletimechk)
            {
                goldlabel[i].text = row.salegold.ToString("N0");
            }
            else
            {
                goldlabel[i].text = row.gold.ToString("N0");
            }

            pricelabel[i].text = "$" + row.price;
            string strprice = InAppPurchaser.Instance.LocalePrice((ProductKind)(ProductKind.gold_1 + i));
            if (!strprice.Equals("null"))
            {
                pricelabel[i].text = strprice;
            }
        }

        // The ad-removal row follows the gold rows, so its index is their count.
        restore.Init(goldlabel.Count);
        RestoreSetting();

        if (Singleton<TimeManager>.Instance.isFreeCoinCoolTime)
        {
            freecointime.gameObject.SetActive(true);
        }
        else
        {
            freecoindisplay();
        }
    }

    public void GoldBuyClick(int index)
    {
        SoundManager.Instance.PlayEffect("button_click");
        InAppPurchaser.Instance.BuyProduct((ProductKind)(ProductKind.gold_1 + index));
    }

    /// <summary>
    /// The ad-removal row is offered only until it is bought.
    /// </summary>
    public void RestoreSetting()
    {
        restore.gameObject.SetActive(!GameManager.Instance.m_GameData.AdsFreeChk);

        string strprice = InAppPurchaser.Instance.LocalePrice(ProductKind.free_ads);
        if (!strprice.Equals("null"))
        {
            restore.PaySetting(strprice);
        }
    }

    /// <summary>
    /// The same free-coin ad as the world map icon.
    /// </summary>
    public void FreeCoinClick()
    {
        WorldMapUI.instance.freecoinclick();
    }

    /// <summary>
    /// TimeManager passes null once the countdown is over, after freecoindisplay hid the label.
    /// </summary>
    public void freecointimedisplay(string time)
    {
        freecointime.text = time;
        freecointime.gameObject.SetActive(Singleton<TimeManager>.Instance.isFreeCoinCoolTime);
    }

    public void freecoindisplay()
    {
        freecointime.gameObject.SetActive(false);
    }

    /// <summary>
    /// Like WorldMapUI.GoldSetting: the gold is added and saved at once, addmoney only drives the
    /// count-up that the animation's end event starts.
    /// </summary>
    public void GoldSetting(int gold)
    {
        GameManager.Instance.m_GameData.MyGold += gold;
        addmoney = gold;

        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

        GameManager.Instance.m_isTouch = false;
        dailyrewardgold.gameObject.SetActive(true);
    }

    /// <summary>
    /// Also reached from the world map's animation when its free coin is taken while the shop is
    /// open; that animation is hidden here as well, as WorldMapUI.AddMyGold would have done.
    /// </summary>
    public void AddMyGold()
    {
        dailyrewardgold.gameObject.SetActive(false);
        WorldMapUI.instance.dailyrewardgold.gameObject.SetActive(false);

        nowMoney = GameManager.Instance.m_GameData.MyGold - addmoney;

        SoundManager.Instance.PlayEffect("coin", false, 1.0f);

        movegab = WorldMapUI.CountUpStep(addmoney);

        StartCoroutine(moneyadd());
    }

    IEnumerator moneyadd()
    {
        while (addmoney > 0)
        {
            nowMoney += movegab;

            addmoney -= movegab;

            mygold.text = nowMoney.ToString();

            yield return null;
        }

        yield return null;

        addmoney = 0;
        mygold.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
        WorldMapUI.instance.GoldRefresh();

        GameManager.Instance.m_isTouch = true;
    }

    /// <summary>
    /// Ignored while a credited amount is still counting up, since closing would stop the animation
    /// that gives touch back.
    /// </summary>
    public override void BackButtonClick()
    {
        if (!GameManager.Instance.m_isTouch)
            return;

        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
