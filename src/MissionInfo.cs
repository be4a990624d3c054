/// <summary>
/// One goal of a stage: how many of a kind must be collected.
/// </summary>
public class MissionInfo
{
    public MissionKind kind;
    public int count;
}
