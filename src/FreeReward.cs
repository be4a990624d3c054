/// <summary>
/// Plain data row with cooltime, type, kind and reward integers.
/// </summary>
public class FreeReward
{
    public int index;  
    public int cooltime;  
    public int type;  
    public int kind;  
    public int reward;
}
