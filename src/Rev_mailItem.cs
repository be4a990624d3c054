/// <summary>
/// One mail of Rev_mailList: its id and the gold it carries, as text.
/// </summary>
public class Rev_mailItem
{
    public string mailId;
    public string item;
}
