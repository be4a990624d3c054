/*
 * Extends Comp with panel type, sort, defence and an Inspector-hidden Value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelComp : Comp
{
    public PanelType m_PanelType;
    public PanelSort m_PanelSort;
    public int Defence;
    [HideInInspector]
    public int Value;
}
