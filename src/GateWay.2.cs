/// <summary>
/// Plain data row with stage, needed star count and theme integers.
/// </summary>
public class GateWay
{
    public int index;  
    public int stage;  
    public int needstar;  
    public int theme;  
}
