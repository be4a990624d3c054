/// <summary>
/// Plain data row pairing a stage number with a gold amount.
/// </summary>
public class GoldBoxStage
{
    public int index;  
    public int stage;  
    public int gold;  
}
