/// <summary>
/// Reply of the server's sendMail; the game reads nothing from it.
/// </summary>
public class Rev_sendMail
{
}
