/// <summary>
/// Popup_Manager.popup_list indices used by the character shop; NotEnoughGold is the gold shop,
/// where every other "not enough gold" path leads too.
/// </summary>
public enum PopupEnumData
{
    NotEnoughGold = 2,
    Character = 43,
}
