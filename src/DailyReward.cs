/// <summary>
/// Plain data row with an index, a type and two reward integers.
/// </summary>
public class DailyReward
{
    public int index;  
    public int type;  
    public int reward1;  
    public int reward2;
}
