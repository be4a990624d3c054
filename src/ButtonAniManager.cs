using UnityEngine;
using DG.Tweening;

/// <summary>
/// Press feedback of an icon button: it shrinks while pressed and returns when released. A click
/// that opens a popup can take the release away, so the click handler calls Init.
/// </summary>
public class ButtonAniManager : MonoBehaviour
{
    public float m_PressScale = 0.9f;
    public float m_Duration = 0.1f;

    Vector3 m_StartScale;

    void Awake()
    {
        m_StartScale = transform.localScale;
    }

    /// <summary>
    /// Sent by NGUI when the button is pressed or released.
    /// </summary>
    void OnPress(bool isPressed)
    {
        transform.DOKill();
        transform.DOScale(isPressed ? m_StartScale.x * m_PressScale : m_StartScale.x, m_Duration);
    }

    /// <summary>
    /// Puts the button back to its resting size at once.
    /// </summary>
    public void Init()
    {
        transform.DOKill();
        transform.localScale = m_StartScale;
    }
}
