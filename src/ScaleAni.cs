using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pops its object: a quick grow to m_Scale and back to the scale it had at start.
/// </summary>
public class ScaleAni : MonoBehaviour
{
    public float m_Scale = 1.3f;
    public float m_Duration = 0.15f;

    Vector3 m_StartScale;

    void Awake()
    {
        m_StartScale = transform.localScale;
    }

    public void ScaleAnichk()
    {
        // A pop that starts while the last one runs starts over from the resting scale.
        transform.DOKill();
        transform.localScale = m_StartScale;

        Sequence pop = DOTween.Sequence();
        pop.Append(transform.DOScale(m_StartScale.x * m_Scale, m_Duration).SetEase(Ease.OutSine));
        pop.Append(transform.DOScale(m_StartScale.x, m_Duration).SetEase(Ease.Linear));
    }
}
