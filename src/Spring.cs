/*
 * Squashes and stretches the object's Y scale with DOTween. ScaleDown waits RepeatTime and tweens
 * to MinScale, then ScaleUp waits RepeatTime and tweens to MaxScale. With RepeatTime 0.2, the
 * squash runs from 0.2 to 0.4 s and the stretch starts at 0.4 s, when a one-shot run clears
 * m_IsPlay; looping adds DelayTime before the next cycle.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Spring : WorldObjectAnimation
{
    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }

    public float DelayTime;

    private Vector3 m_StartScale = Vector3.zero;

    public float MaxScale = 1f;
    public float MinScale = 0.9f;

    public float RepeatTime = 0.2f;

    public void Awake()
    {
        m_StartScale = transform.localScale;
    }

    void Start()
    {
        if (IsLoop)
            Actor();
    }

    void OnEnable()
    {
        if (IsLoop)
            Actor();
    }

    public void OnDisable()
    {
        // Skipped while the captured scale is zero, its unset value.
        if (m_StartScale != Vector3.zero)
            transform.localScale = m_StartScale;

        m_IsPlay = false;
    }

    public override void Actor()
    {
        if (gameObject.activeSelf && !m_IsPlay)
        {
            m_IsPlay = true;
            StartCoroutine(ScaleDown());
        }
    }

    protected IEnumerator ScaleUp()
    {
        yield return new WaitForSeconds(RepeatTime);

        transform.DOScaleY(MaxScale, RepeatTime);

        if (IsLoop)
        {
            yield return new WaitForSeconds(DelayTime);
            StartCoroutine(ScaleDown());
        }
        else
            m_IsPlay = false;
    }

    protected IEnumerator ScaleDown()
    {
        yield return new WaitForSeconds(RepeatTime);

        transform.DOScaleY(MinScale, RepeatTime);

        StartCoroutine(ScaleUp());
    }
}
