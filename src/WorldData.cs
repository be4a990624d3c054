using System.Collections.Generic;

/// <summary>
/// Mission type of every stage, keyed by the 1-based stage number as a string.
/// </summary>
public class WorldData
{
    public Dictionary<string, MissionType> m_DicMissionType = new Dictionary<string, MissionType>();
}
