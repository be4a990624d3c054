using UnityEngine;

/// <summary>
/// A stage-editor palette piece (panel, item, marker or drop tool); an editor cell that takes one
/// shows its picture.
/// </summary>
public class Comp : MonoBehaviour
{
    public Sprite m_Sprite;

    /// <summary>
    /// A tap on the piece selects it for the cells.
    /// </summary>
    public void OnMouseDown()
    {
        EditorManager.Instance.SelectComp = this;
    }
}
