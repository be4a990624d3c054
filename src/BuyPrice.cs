/// <summary>
/// Plain data row pairing a type and type index with a buy price.
/// </summary>
public class BuyPrice
{
    public int index;  
    public string type;  
    public int typeindex;  
    public int buyprice;
}
