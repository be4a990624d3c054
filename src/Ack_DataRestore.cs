/// <summary>
/// Reply of the server's userDataRestore; detail is the saved backup (encrypted, Base64).
/// </summary>
public class Ack_DataRestore
{
    public bool success;
    public string detail;
}
