/// <summary>
/// What a mail carries, sent as JSON inside Send_MailList.item.
/// </summary>
public class Item_info
{
    public int type;
    public int grade;
    public int value;
}
