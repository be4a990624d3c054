/*
 * Flips the object about its local Y axis with a DOTween rotation. Each step waits RepeatTime,
 * then turns Y to 0 if it reads exactly 180, or to 180 otherwise, over RepeatTime. While IsLoop,
 * steps repeat after DelayTime; m_IsPlay blocks a second chain.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Reverse : WorldObjectAnimation
{
    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }

    public float DelayTime = 1;
    public float RepeatTime = 0.1f;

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

    void OnDisable()
    {
        m_IsPlay = false;
    }

    public override void Actor()
    {
        if (gameObject.activeSelf && !m_IsPlay)
        {
            m_IsPlay = true;
            StartCoroutine(ReverseActor());
        }
    }

    IEnumerator ReverseActor()
    {
        // This wait equals the previous rotation's tween time, so a looping flip starts only after
        // the last one has ended.
        yield return new WaitForSeconds(RepeatTime);
        
        float x = transform.localRotation.eulerAngles.x;
        float y = transform.localRotation.eulerAngles.y == 180 ? 0 : 180;
        float z = transform.localRotation.eulerAngles.z;

        transform.DOLocalRotate(new Vector3(x, y, z), RepeatTime, RotateMode.Fast);

        if (IsLoop)
        {
            yield return new WaitForSeconds(DelayTime);
            StartCoroutine(ReverseActor());
        }
        else
            m_IsPlay = false;
    }
}
