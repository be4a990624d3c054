using System.Collections.Generic;

/// <summary>
/// The panel layers of one stage cell (element of Stage.panels).
/// </summary>
public class PanelInfo
{
    public List<PanelData> listinfo = new List<PanelData>();
}
