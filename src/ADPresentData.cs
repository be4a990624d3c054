/// <summary>
/// Plain data row with an item type, description text and prob fields; total_prob is static, shared
/// by every row.
/// </summary>
public class ADPresentData
{
    public int index;  
    public ItemType item_type;  
    public string decs;  
    public int prob;  
    public int prob_index;

    public static int total_prob = 0;
}
