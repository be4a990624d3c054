/// <summary>
/// Request of the server's userDataRestore.
/// </summary>
public class Req_DataRestore
{
    public string uid;
}
