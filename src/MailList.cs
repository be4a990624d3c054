/// <summary>
/// Request of the server's getMailList: a page of the user's mailbox.
/// </summary>
public class MailList
{
    public string userId;
    public int listCount;
    public int page;
}
