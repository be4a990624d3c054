/// <summary>
/// Request of the server's deleteMail.
/// </summary>
public class Del_Mail
{
    public string mailId;
}
