/// <summary>
/// Settings of a conveyer belt panel, stored as JSON in PanelData.addData.
/// </summary>
public class ConveyerBeltInfo
{
    public int WaropIndex;
    public ConveyerBeltType Type;
    public bool Mid;
    public ConveyerBeltDir Dir_In;
    public ConveyerBeltDir Dir_Out;
    public bool Bottom;
    public int aropIndex;
}
