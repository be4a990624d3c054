/// <summary>
/// Reply of the server's deleteMail; the game reads nothing from it.
/// </summary>
public class Rev_delMail
{
}
