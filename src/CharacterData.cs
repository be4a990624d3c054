/// <summary>
/// Plain data row for a character: name text index, three grade strings with matching float
/// amounts, required stage and buy terms.
/// </summary>
public class CharacterData
{
    public int index;  
    public int name_text_index;  
    public string offensive_grade;  
    public string defensive_grade;  
    public string subsidiary_grade;  
    public int require_stage;  
    public CharacterBuyType buy_type;  
    public int buy_price;  
    public float offensive_amount;  
    public float defensive_amount;  
    public float subsidiary_amount;
}
