/// <summary>
/// Plain pair of a string num and an integer value.
/// </summary>
public class CpInfo
{
    public string num;
    public int value;
}
