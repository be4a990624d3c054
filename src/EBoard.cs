using UnityEngine;

/// <summary>
/// One cell of the stage editor: shows the panels, item and marker placed on it, one panel per
/// PanelSort slot (B = Bottom, F = Floor, Un = Under, Up = Upper, T = Top), and keeps the cell's
/// drop directions and panel values.
/// </summary>
public class EBoard : MonoBehaviour
{
    public int X;
    public int Y;

    /// <summary>
    /// Drop-direction overlay, shown while the drop tool is selected.
    /// </summary>
    public GameObject Drop_EBoard;

    public PanelComp PanelB_Comp;
    public PanelComp PanelF_Comp;
    public PanelComp PanelUn_Comp;
    public PanelComp PanelUp_Comp;
    public PanelComp PanelT_Comp;
    public ItemComp Item_Comp;
    public EtcComp Etc_Comp;

    public SpriteRenderer PanelB_Img;
    public SpriteRenderer PanelF_Img;
    public SpriteRenderer PanelUn_Img;
    public SpriteRenderer PanelUp_Img;
    public SpriteRenderer PanelT_Img;
    public SpriteRenderer Item_Img;
    public SpriteRenderer Etc_Img;

    /// <summary>
    /// Value of the Bottom-slot panel (a stele) and of the Top-slot panel (a warp).
    /// </summary>
    public int PanelB_Value;
    public int PanelT_Value;
    public ConveyerBeltInfo m_ConveyerBeltInfo;

    /// <summary>
    /// The stage's own array for this cell, so a change here is a change of the stage.
    /// </summary>
    public DROP_DIR[] m_DropDirs;

    public void Init(int x, int y)
    {
        X = x;
        Y = y;
        Reset();
    }

    /// <summary>
    /// Empties the cell.
    /// </summary>
    public void Reset()
    {
        PanelB_Comp = null;
        PanelF_Comp = null;
        PanelUn_Comp = null;
        PanelUp_Comp = null;
        PanelT_Comp = null;
        Item_Comp = null;
        Etc_Comp = null;

        Show(PanelB_Img, null);
        Show(PanelF_Img, null);
        Show(PanelUn_Img, null);
        Show(PanelUp_Img, null);
        Show(PanelT_Img, null);
        Show(Item_Img, null);
        Show(Etc_Img, null);

        PanelB_Value = 0;
        PanelT_Value = 0;
        m_ConveyerBeltInfo = null;
        m_DropDirs = null;
    }

    public void IninDropDir(DROP_DIR[] dirs)
    {
        m_DropDirs = dirs;
    }

    /// <summary>
    /// A tap puts the palette piece selected in the editor on the cell and into the stage being
    /// edited: a panel in place of the one of its PanelSort, an item with its colour, a marker.
    /// With the drop tool it turns the cell's drop direction to the next one (U, D, L, R, U).
    /// </summary>
    public void OnMouseDown()
    {
        Stage stage = EditorManager.Instance.CSD;
        int index = Y * 9 + X;
        Comp selected = EditorManager.Instance.SelectComp;
        PanelComp panel = selected as PanelComp;
        ItemComp item = selected as ItemComp;
        EtcComp etc = selected as EtcComp;
        if (panel != null)
        {
            stage.panels[index].listinfo.RemoveAll(data =>
            {
                PanelComp placed = CompManager.GetPanelComp(data.paneltype, data.defence);
                return placed != null && placed.m_PanelSort == panel.m_PanelSort;
            });
            stage.panels[index].listinfo.Add(new PanelData { paneltype = panel.m_PanelType, defence = panel.Defence, value = panel.Value });
            SetPanel(panel, true);
        }
        else if (item != null)
        {
            stage.items[index] = item.m_ItemType;
            stage.colors[index] = item.m_ColorType;
            SetItem(item, true);
        }
        else if (etc != null)
        {
            if (!stage.focus.Contains(index))
                stage.focus.Add(index);
            SetEtc(etc);
        }
        else if (selected as DropComp)
        {
            m_DropDirs[0] = (DROP_DIR)(((int)m_DropDirs[0] + 1) % (int)DROP_DIR.List);
        }
    }

    /// <summary>
    /// Puts the panel into the slot of its PanelSort. A Default panel is the cell's plain ground
    /// and takes no slot. With updateInfo the editor's tally is recounted at once; a whole-stage
    /// load passes false and recounts once at the end.
    /// </summary>
    public void SetPanel(PanelComp comp, bool updateInfo)
    {
        if (comp == null)
        {
            return;
        }

        switch (comp.m_PanelSort)
        {
            case PanelSort.Bottom:
                PanelB_Comp = comp;
                Show(PanelB_Img, comp);
                break;
            case PanelSort.Floor:
                PanelF_Comp = comp;
                Show(PanelF_Img, comp);
                break;
            case PanelSort.Under:
                PanelUn_Comp = comp;
                Show(PanelUn_Img, comp);
                break;
            case PanelSort.Upper:
                PanelUp_Comp = comp;
                Show(PanelUp_Img, comp);
                break;
            case PanelSort.Top:
                PanelT_Comp = comp;
                Show(PanelT_Img, comp);
                break;
        }

        if (updateInfo)
        {
            EditorManager.Instance.TextInfoUpdate();
        }
    }

    /// <summary>
    /// Places the item (null leaves the cell without one); updateInfo as in SetPanel.
    /// </summary>
    public void SetItem(ItemComp comp, bool updateInfo)
    {
        Item_Comp = comp;
        Show(Item_Img, comp);

        if (updateInfo)
        {
            EditorManager.Instance.TextInfoUpdate();
        }
    }

    /// <summary>
    /// Places a marker such as the focus mark (null removes it).
    /// </summary>
    public void SetEtc(EtcComp comp)
    {
        Etc_Comp = comp;
        Show(Etc_Img, comp);
    }

    /// <summary>
    /// Shows the piece's picture on the image, or hides the image for no piece.
    /// </summary>
    void Show(SpriteRenderer image, Comp comp)
    {
        image.sprite = comp != null ? comp.m_Sprite : null;
        image.enabled = comp != null;
    }
}
