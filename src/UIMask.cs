using UnityEngine;

/// <summary>
/// One tutorial mask block: a rectangle of size built up and right from the block's own position,
/// its lower-left corner.
/// </summary>
public class UIMask : MonoBehaviour
{
    public Vector2 size;
    public UISprite m_Sprite;

    /// <summary>
    /// Sizes the sprite to size and centres it in the rectangle; call after setting size.
    /// </summary>
    public void Build()
    {
        m_Sprite.width = Mathf.RoundToInt(size.x);
        m_Sprite.height = Mathf.RoundToInt(size.y);
        m_Sprite.transform.localPosition = new Vector3(size.x / 2, size.y / 2, 0);
    }
}
