/// <summary>
/// Request of the server's sendMail; item is an Item_info as JSON text.
/// </summary>
public class Send_MailList
{
    public string senderName;
    public string reciverId;
    public string item;
    public string message;
}
