/// <summary>
/// Popup_Manager.popup_list indices under the names the store and cloud-save code use; the same
/// indices as Popup_list.
/// </summary>
public enum POPUP_TYPE
{
    SHOP = 2,
    DAILYMISSION = 7,
    NOTICE = 33,
    ITEM_SHOP = 35,
}
