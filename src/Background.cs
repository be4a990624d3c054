/*
 * Sets the sprite on each enable: the second list entry during PVP play, the first otherwise.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Background : MonoBehaviour
{
    public List<Sprite> m_ListBG;
    public SpriteRenderer m_Renderer;

    private void Awake()
    {
        // Awake runs before OnEnable, so the renderer is set before its first use.
        m_Renderer = GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        if (Jewel.Net.PVP_Manager.Instance.isPlayingPVP)
        {
            m_Renderer.sprite = m_ListBG[1];
        }
        else
        {
            m_Renderer.sprite = m_ListBG[0];
        }
    }
}
