/// <summary>
/// Plain data row of grade, open level and the moveplus, scoreplus, goldplus and bonusplus
/// integers.
/// </summary>
public class FoodTruckinfo
{
    public int index;  
    public int grade;  
    public int openlevel;  
    public int moveplus;  
    public int scoreplus;  
    public int goldplus;  
    public int bonusplus;
}
