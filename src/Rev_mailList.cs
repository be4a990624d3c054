using System.Collections.Generic;

/// <summary>
/// Reply of the server's getMailList.
/// </summary>
public class Rev_mailList
{
    public List<Rev_mailItem> result;
}
