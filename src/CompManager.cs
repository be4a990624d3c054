using System.Collections.Generic;

/// <summary>
/// Hands the stage editor the palette piece for a panel, item or marker type. The pieces are the
/// Comp components of the editor scene, gathered on first use.
/// </summary>
public static class CompManager
{
    static List<PanelComp> PanelComps;
    static List<ItemComp> ItemComps;
    static List<EtcComp> EtcComps;

    /// <summary>
    /// The panel piece of that type and defence, or null when the palette has none.
    /// </summary>
    public static PanelComp GetPanelComp(PanelType type, int defence)
    {
        if (PanelComps == null)
        {
            PanelComps = new List<PanelComp>(UnityEngine.Object.FindObjectsOfType<PanelComp>());
        }
        return PanelComps.Find(comp => comp.m_PanelType == type && comp.Defence == defence);
    }

    /// <summary>
    /// The item piece of that type and colour, or null when the palette has none.
    /// </summary>
    public static ItemComp GetItemComp(ItemType type, ColorType color)
    {
        if (ItemComps == null)
        {
            ItemComps = new List<ItemComp>(UnityEngine.Object.FindObjectsOfType<ItemComp>());
        }
        return ItemComps.Find(comp => comp.m_ItemType == type && comp.m_ColorType == color);
    }

    public static EtcComp GetEtcComp(EtcType type)
    {
        if (EtcComps == null)
        {
            EtcComps = new List<EtcComp>(UnityEngine.Object.FindObjectsOfType<EtcComp>());
        }
        return EtcComps.Find(comp => comp.m_EtcType == type);
    }

    /// <summary>
    /// Forgets the gathered pieces before the editor scene is left; they go with the scene, and a
    /// later editor scene gathers its own.
    /// </summary>
    public static void Destory_Comp()
    {
        PanelComps = null;
        ItemComps = null;
        EtcComps = null;
    }
}
