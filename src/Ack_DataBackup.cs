/// <summary>
/// Reply of the server's userDataBackup.
/// </summary>
public class Ack_DataBackup
{
    public bool success;
}
