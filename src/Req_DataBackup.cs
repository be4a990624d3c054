/// <summary>
/// Request of the server's userDataBackup; data is the encrypted save as Base64.
/// </summary>
public class Req_DataBackup
{
    public string uid;
    public string data;
}
