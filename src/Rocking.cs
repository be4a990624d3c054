/*
 * Swings Terget back and forth about Z between RotateZ_Min and RotateZ_Max using DOTween, keeping
 * this object's own local X and Y angles. RotateRight waits DelayTime plus RepeatTime and tweens
 * to the minimum, then RotateLeft waits RepeatTime and tweens to the maximum. With IsLoop the pair
 * repeats; otherwise one swing each way is made.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rocking : WorldObjectAnimation
{
    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }

    public GameObject Terget;

    private Vector3 m_StartPos = Vector3.zero;

    public int RotateZ_Max = 10;
    public int RotateZ_Min = -10;

    public float DelayTime = 0.1f;
    public float RepeatTime = 1f;

    void Awake()
    {
        m_StartPos = transform.localPosition;
    }

    void Start()
    {
        Init();

        if (IsLoop)
            Actor();
    }

    /// <summary>
    /// On the first enable this precedes Start's Init, but Terget is first used only after the
    /// coroutine's waits, by which time Init has run.
    /// </summary>
    void OnEnable()
    {
        if (IsLoop)
            Actor();
    }

    public void Init()
    {
        if(Terget == null)
        {
            Terget = gameObject;
        }
    }

    void OnDisable()
    {
        if (m_StartPos != Vector3.zero)
            transform.localPosition = m_StartPos;

        StopAllCoroutines();

        m_IsPlay = false;
    }

    public override void Actor()
    {
        if (gameObject.activeSelf && !m_IsPlay)
        {
            m_IsPlay = true;
            StartCoroutine(RotateRight());
        }
    }

    IEnumerator RotateLeft()
    {
        // Each wait matches the swing's tween time, so the previous swing completes before the
        // next begins; the defaults give a 2.1 s cycle.
        yield return new WaitForSeconds(RepeatTime);

        float x = transform.localRotation.eulerAngles.x;
        float y = transform.localRotation.eulerAngles.y;

        Terget.transform.DOLocalRotate(new Vector3(x, y, RotateZ_Max), RepeatTime, RotateMode.Fast);

        if (IsLoop)
        {
            StartCoroutine(RotateRight());
        }
        else
            m_IsPlay = false;
    }

    IEnumerator RotateRight()
    {
        yield return new WaitForSeconds(DelayTime);
        yield return new WaitForSeconds(RepeatTime);

        float x = transform.localRotation.eulerAngles.x;
        float y = transform.localRotation.eulerAngles.y;

        Terget.transform.DOLocalRotate(new Vector3(x, y, RotateZ_Min), RepeatTime, RotateMode.Fast);

        StartCoroutine(RotateLeft());
    }
}
