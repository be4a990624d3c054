/// <summary>
/// Plain data row with type, kind and reward, plus two rates each paired with an accumulated rate.
/// </summary>
public class FreeBox
{
    public int index;  
    public int type;  
    public string kind;  
    public int reward;  
    public int rate1;  
    public int accumulateRate1;  
    public int rate2;  
    public int accumulateRate2;
}
