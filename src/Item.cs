using UnityEngine;

/// <summary>
/// A piece on the board: a colour and a type (Normal or one of the special items). It lives under
/// the game field at the position of its board cell.
/// </summary>
public class Item : MonoBehaviour
{
    public Board m_Board;
    public ColorType m_Color;
    public ItemType m_ItemType;
    /// <summary>
    /// The special item this piece is being merged into by its match, None otherwise. Merged pieces
    /// are not reported to PVP as single bursts.
    /// </summary>
    public ItemType m_CombineType = ItemType.None;

    public void Init(Board board, ItemType type, ColorType color)
    {
        m_ItemType = type;
        m_Color = color;
        m_CombineType = ItemType.None;
        SetBoard(board);
        UpdateName();
    }

    /// <summary>
    /// True for the special items (Line_X .. Butterfly).
    /// </summary>
    public bool isSpecial
    {
        get { return m_ItemType != ItemType.Normal && m_ItemType != ItemType.None; }
    }

    public void SetColor(ColorType color)
    {
        m_Color = color;
        UpdateName();
    }

    /// <summary>
    /// Puts the item on board (the board takes it as its m_Item) at the board's position.
    /// </summary>
    public void SetBoard(Board board)
    {
        m_Board = board;
        board.m_Item = this;
        transform.localPosition = board.transform.localPosition;
    }

    /// <summary>
    /// Moves the item to board; its position follows with Place (when the fall or swap ends).
    /// </summary>
    public void MoveTo(Board board)
    {
        m_Board = board;
        board.m_Item = this;
    }

    public void Place()
    {
        transform.localPosition = m_Board.transform.localPosition;
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    /// <summary>
    /// Takes the item off its board and destroys it.
    /// </summary>
    public void Remove()
    {
        if (m_Board != null && m_Board.m_Item == this)
        {
            m_Board.m_Item = null;
        }
        m_Board = null;
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    void UpdateName()
    {
        gameObject.name = m_ItemType == ItemType.Normal ? "Item_" + m_Color : "Item_" + m_Color + "_" + m_ItemType;
    }
}
