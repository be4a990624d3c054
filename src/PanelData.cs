/// <summary>
/// One panel layer of a stage cell. addData holds the JSON of a ConveyerBeltInfo for a conveyer
/// belt panel; value is the stele or warp number.
/// </summary>
public class PanelData
{
    public PanelType paneltype;
    public int defence;
    public int value;
    public string addData;
}
