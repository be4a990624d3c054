/// <summary>
/// Plain data row with itemcnt, glodcnt and a string price.
/// </summary>
public class Packageitem
{
    public int index;  
    public int itemcnt;  
    public int glodcnt;  
    public string price;
}
