/// <summary>
/// Plain data row of theme, reward gold and an integer item array.
/// </summary>
public class MissionGold
{
    public int index;  
    public int theme;  
    public int rewardgold;  
    public int[] item;
}
