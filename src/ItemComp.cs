/*
 * Extends Comp with an item type and a color; TextInfoUpdate counts m_ItemType.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemComp : Comp
{
    public ItemType m_ItemType;
    public ColorType m_ColorType;
}
