/// <summary>
/// Plain data row with sale type, string price, gold and salegold.
/// </summary>
public class ShopList
{
    public int index;  
    public int saletype;  
    public string price;  
    public int gold;  
    public int salegold;  
}
