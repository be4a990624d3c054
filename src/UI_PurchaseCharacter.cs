/*
 * Shows a character's stats, art and price, and buys it in gold or through an in-app purchase.
 * Init sets the fixed localized labels. InitCharacter stores the character and fills the display,
 * and itembuy later reads that stored character, so InitCharacter must run first. A gold purchase
 * deducts and saves the gold, refreshes the world map total, marks the character as owned,
 * refreshes the character popup and closes this one. When there is not enough gold, a
 * not-enough-gold popup is pushed instead.
 */
using UnityEngine;

public class UI_PurchaseCharacter : BackClickPop
{
    [SerializeField]
    private UILabel titletxt;
    [SerializeField]
    private UILabel iteminfo;
    [SerializeField]
    private UILabel buylabel;

    [Header("")]
    [SerializeField]
    private UISprite Status_A;
    [SerializeField]
    private UISprite Status_D;
    [SerializeField]
    private UISprite Status_S;

    [Header("")]
    [SerializeField]
    private UISprite CharacterSprite;
    [SerializeField]
    private UILabel CharacterName;

    [SerializeField]
    private int itemprice;
    [SerializeField]
    private UILabel itempricelabel;
    [SerializeField]
    private UISprite ItemPriceTypeSprite;

    public Child_Pop childpop;

    /// <summary>
    /// Set by InitCharacter; itembuy dereferences it, so it must not be null when buying.
    /// </summary>
    private CharacterData targetCharacter;

    public void Init()
    {
        titletxt.text = TableDataManager.Instance.GetLocalizeText(185);
        buylabel.text = TableDataManager.Instance.GetLocalizeText(186);
        iteminfo.text = TableDataManager.Instance.GetLocalizeText(298);
    }

    public void InitCharacter(CharacterData table_data)
    {
        targetCharacter = table_data;

        // Each bar starts at a quarter full and scales linearly, so an amount of 0.1 fills it
        // completely; for example, 0.05 gives 0.25 + 0.5 × 0.75 = 0.625.
        Status_A.fillAmount = 0.25f + ((table_data.offensive_amount / 0.1f) * 0.75f);
        Status_D.fillAmount = 0.25f + ((table_data.defensive_amount / 0.1f) * 0.75f);
        Status_S.fillAmount = 0.25f + ((table_data.subsidiary_amount / 0.1f) * 0.75f);

        CharacterName.text = TableDataManager.Instance.GetLocalizeText(table_data.name_text_index);

        // The sprite name is one-based on the index and uses the Blue hand color variant; index 0
        // gives a name starting "character1_".
        CharacterSprite.spriteName = string.Format("character{0}_{1}", table_data.index + 1, (int)HandColor.Blue);
        CharacterSprite.MakePixelPerfect();

        itemprice = table_data.buy_price;

        switch (table_data.buy_type)
        {
            case CharacterBuyType.Free:
                Debug.LogError($"CharacterBuytype is Free but not unlocked.");
                ItemPriceTypeSprite.gameObject.SetActive(false);
                itempricelabel.text = string.Empty;
                break;
            case CharacterBuyType.Gold:
                ItemPriceTypeSprite.spriteName = "gold_01";
                ItemPriceTypeSprite.gameObject.SetActive(true);
                // "N0" shows the gold price with group separators and no decimals in the current
                // culture.
                itempricelabel.text = itemprice.ToString("N0");
                break;
            case CharacterBuyType.INApp:
                ItemPriceTypeSprite.gameObject.SetActive(false);
                // The in-app price is shown as a currency string in the current culture, without
                // the gold icon.
                itempricelabel.text = itemprice.ToString("C", System.Globalization.CultureInfo.CurrentCulture);
                break;
            default:
                break;
        }
    }

    public void itembuy()
    {
        switch (targetCharacter.buy_type)
        {
            case CharacterBuyType.Free:
                GameManager.Instance.m_GameData.SetHasCharacter(targetCharacter.index, true);
                Popup_Manager.INSTANCE.popup_list[(int)PopupEnumData.Character].GetComponent<UI_Character>().InitializeInfo();
                BackButtonClick();
                break;
            case CharacterBuyType.Gold:
                // Buys only with at least the full price; when the gold equals the price, the
                // balance goes to zero.
                if (GameManager.Instance.m_GameData.MyGold >= targetCharacter.buy_price)
                {
                    GameManager.Instance.m_GameData.MyGold -= targetCharacter.buy_price;
                    // Saves the new balance at once so that a later reload does not restore the
                    // spent gold.
                    SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);

                    WorldMapUI.instance.GoldRefresh();

                    GameManager.Instance.m_GameData.SetHasCharacter(targetCharacter.index, true);
                    Popup_Manager.INSTANCE.popup_list[(int)PopupEnumData.Character].GetComponent<UI_Character>().InitializeInfo();
                    BackButtonClick();
                }
                else
                {
                    Popup_Manager.INSTANCE.popup_index = (int)PopupEnumData.NotEnoughGold;        // 골드가 부족하다는 팝업 하나 띄우기

                    Popup_Manager.INSTANCE.Popup_Push();   // 팝업
                }
                break;
            case CharacterBuyType.INApp:
                // In-app products are laid out in character index order starting at Character_Red,
                // so index 2 maps to Character_Red + 2.
                int productKind = (int)ProductKind.Character_Red + targetCharacter.index;
                InAppPurchaser.Instance.BuyProduct((ProductKind)productKind);
                break;
            default:
                break;
        }
    }

    public override void BackButtonClick()
    {
        // Closes through the Child_Pop on this object rather than by popping the popup stack.
        GetComponent<Child_Pop>().MoveToTop();
    }
}
