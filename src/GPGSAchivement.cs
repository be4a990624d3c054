/// <summary>
/// Plain data row tying an AchievementType to a point count and a value.
/// </summary>
public class GPGSAchivement
{
    public int index;  
    public int point;
    public AchievementType type;
    public int value;
}
