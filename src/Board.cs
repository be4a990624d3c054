using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cell of the 9×9 field, named Board_{X}_{Y} (X column 0..8 from the left, Y row 0..8 from the
/// top). It holds the cell's panels and its item, and takes the player's touch: a drag asks
/// MatchManager to swap with the neighbour in the drag's main direction, a tap without drag hands
/// the cell to a selected booster or to the PVP fever bomb.
/// </summary>
public class Board : MonoBehaviour
{
    /// <summary>
    /// While set, new items dropped in from the spawn line take their colours from List_Seed in
    /// order (a tutorial page fixes them); it clears itself when the list runs out.
    /// </summary>
    public static bool isTutorialSeed;
    public static List<ColorType> List_Seed = new List<ColorType>();

    /// <summary>
    /// Drag distance (in NGUI pixels) that counts as a swipe.
    /// </summary>
    const float DragThreshold = 10f;

    public int X;
    public int Y;
    public Item m_Item;
    /// <summary>
    /// PVP occupation: the player's jam (Jam panel) or the opponent's (EnemyJam panel) is on this cell.
    /// </summary>
    public bool m_IsJamBoard;
    public bool m_isEnemyJamBoard;
    /// <summary>
    /// The special item a match is making on this cell, None otherwise.
    /// </summary>
    public ItemType m_NextItemType = ItemType.None;

    List<Panel> m_ListPanel = new List<Panel>();
    Vector2 m_DragDelta;
    bool m_IsDragged;

    public void Init(int x, int y)
    {
        X = x;
        Y = y;
        gameObject.name = string.Format("Board_{0}_{1}", x, y);
    }

    /// <summary>
    /// False for a hole in the field (Default_Empty panel): it holds no item.
    /// </summary>
    public bool isPlayable
    {
        get { return GetPanel(PanelType.Default_Empty) == null; }
    }

    public Panel GetPanel(PanelType type)
    {
        return m_ListPanel.Find(panel => panel.m_PanelType == type);
    }

    public T GetPanel<T>() where T : Panel
    {
        foreach (Panel panel in m_ListPanel)
        {
            if (panel is T)
            {
                return (T)panel;
            }
        }
        return null;
    }

    public Panel PanelCreate(PanelType type, int defence)
    {
        GameObject go = new GameObject();
        go.transform.SetParent(transform, false);
        Panel panel = type == PanelType.EnemyJam ? go.AddComponent<EnemyJamPanel>() : go.AddComponent<Panel>();
        panel.Init(this, type, defence);
        m_ListPanel.Add(panel);
        return panel;
    }

    public void PanelDestroy(PanelType type)
    {
        Panel panel = GetPanel(type);
        if (panel == null)
        {
            return;
        }
        m_ListPanel.Remove(panel);
        Destroy(panel.gameObject);
    }

    /// <summary>
    /// Covers the cell with jam: the opponent's (EnemyJam) when isEnemy, else the player's (Jam),
    /// replacing the other side's; withEffect points the new panel out at once.
    /// </summary>
    public void JamPanelCreate(int defence, bool isEnemy, bool withEffect)
    {
        PanelDestroy(PanelType.Jam);
        PanelDestroy(PanelType.EnemyJam);
        m_IsJamBoard = !isEnemy;
        m_isEnemyJamBoard = isEnemy;
        PanelCreate(isEnemy ? PanelType.EnemyJam : PanelType.Jam, defence);
        if (withEffect)
        {
            PointJamPanel(0f);
        }
    }

    public void PointJamPanel(float delay)
    {
        Panel panel = GetPanel(m_isEnemyJamBoard ? PanelType.EnemyJam : PanelType.Jam);
        if (panel != null)
        {
            panel.Point(delay);
        }
    }

    /// <summary>
    /// Puts a new item on the cell, replacing the one there. A colour of Rnd (or None) is drawn
    /// from the stage's appear colours: isDrop draws the tutorial seed first, isStart avoids a line
    /// of three with the items already placed. dropHeight is how many cells above the cell the item
    /// starts; MatchManager places it when the fall ends. isMake: the item is the one a match was making here (m_NextItemType),
    /// which is then done.
    /// </summary>
    public void GenItem(ItemType type, ColorType color, int dropHeight, bool isDrop, bool isMake, bool isStart)
    {
        if (m_Item != null)
        {
            m_Item.Remove();
        }
        if (type == ItemType.None)
        {
            type = ItemType.Normal;
        }
        if (type == ItemType.Rainbow)
        {
            color = ColorType.None;
        }
        else if (color == ColorType.Rnd || color == ColorType.None)
        {
            color = MatchManager.Instance.GetGenColor(this, isDrop, isStart);
        }

        Item item = MatchManager.Instance.CreateItem();
        item.Init(this, type, color);
        if (dropHeight > 0)
        {
            item.transform.localPosition += new Vector3(0, dropHeight * MatchManager.CellSize, 0);
        }
        if (isMake)
        {
            m_NextItemType = ItemType.None;
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            m_DragDelta = Vector2.zero;
            m_IsDragged = false;
            return;
        }
        if (!m_IsDragged)
        {
            MatchManager.Instance.OnBoardClick(this);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (m_IsDragged)
        {
            return;
        }
        m_DragDelta += delta;
        if (m_DragDelta.magnitude < DragThreshold)
        {
            return;
        }
        m_IsDragged = true;
        MatchManager.Instance.OnBoardDrag(this, m_DragDelta);
    }
}
