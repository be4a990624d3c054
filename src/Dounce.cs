/*
 * Bobs a world object down and up with DOTween and can trigger an effect actor at each upstroke.
 * Actor sets m_IsPlay and starts MoveDown, which waits, tweens down and hands off to MoveUp.
 * MoveUp waits out the down tween, tweens back up and fires the effect. It then restarts MoveDown
 * when looping, or clears m_IsPlay after one bounce. Disabling the object puts it back at its
 * Awake position.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dounce : WorldObjectAnimation
{
    public MyTweenerActor Effect;
    public string EffectName = string.Empty;
    public float EffectSize = 1;
    public bool RandomStartDelay = false;
    public bool Snapping = false;


    Tweener tween;

    Vector3 m_StartPos = Vector3.zero;
    public int UpMove = 5;
    public int DownMove = 5;
    public float MoveMultiply = 1;

    [SerializeField] float m_DelayTime = 0.1f;
    /// <summary>
    /// The value is read anew at each use, so with RandomStartDelay every wait and every effect
    /// timing gets a fresh value below m_DelayTime.
    /// </summary>
    public float DelayTime { get { return RandomStartDelay ? Random.Range(0f, m_DelayTime) : m_DelayTime; } }
    public float RepeatTime = 1f;


    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }
    public void Awake()
    {
        m_StartPos = transform.localPosition;
    }

    
    private void Start()
    {
        Init();
        if (IsLoop)
        {
            Actor();
        }
    }
    private void OnEnable()
    {
        if (IsLoop)
        {
            Actor();
        }
    }

    public void Init()
    {
        // A looping bounce gets its own copy parented here, while a one-shot bounce borrows the
        // shared registered actor.
        if (Effect == null && AnimationManager.EffectActors.ContainsKey(EffectName))
        {
            if (IsLoop)
            {
                Effect = Instantiate(AnimationManager.EffectActors[EffectName]);
                Effect.transform.parent = transform;
            }
            else
            {
                Effect = AnimationManager.EffectActors[EffectName];
            }
        }
    }

    private void OnDisable()
    {
        // A start position of exactly zero skips both the tween pause and the restore.
        if (m_StartPos != Vector3.zero)
        {
            tween.Pause();
            transform.localPosition = m_StartPos;
        }
        m_IsPlay = false;
    }

    void ResetPos()
    {

    }

    public override void Actor()
    {
        if (gameObject.activeInHierarchy && !m_IsPlay)
        {
            if (RandomStartDelay)
            {
                // Playing from the start of the delay, so a second call in it starts no second loop.
                m_IsPlay = true;
                StartCoroutine(DelayActor());
            }
            else
            {
                m_IsPlay = true;
                StartCoroutine(MoveDown());
            }
        }
    }
    
    IEnumerator DelayActor()
    {
        // Spreads starts over up to RepeatTime + m_DelayTime seconds, on top of the DelayTime wait
        // that MoveDown adds.
        float rand = Random.Range(0f, RepeatTime + m_DelayTime);
        yield return new WaitForSeconds(rand);
        StartCoroutine(MoveDown());
    }

    void EffectActor()
    {
        if (Effect != null)
        {
            // An effect that is already playing is left alone, so this bounce shows no effect
            // rather than restarting it.
            if (Effect.IsPlay == false)
            {
                Effect.RepeatTime = DelayTime + RepeatTime;
                foreach (UITweener ut in Effect.Tweeners)
                {
                    ut.duration = Effect.RepeatTime;
                }

                Effect.Size = EffectSize;
                Effect.transform.parent = transform;
                Effect.transform.localPosition = Vector3.zero;
                Effect.transform.localRotation = Quaternion.identity;
                Effect.transform.localScale = Vector3.one;
                Effect.Actor();
            }
        }
    }

    IEnumerator MoveUp()
    {
        // This wait equals the down tween's length, so the up tween begins as the down tween ends.
        yield return new WaitForSeconds(RepeatTime);
        Vector3 pos = transform.localPosition;
        pos.y += UpMove * MoveMultiply;

        tween = transform.DOLocalMove(pos, RepeatTime, Snapping);

        EffectActor();

        if (IsLoop)
        {
            StartCoroutine(MoveDown());
        }
        else
        {
            m_IsPlay = false;
        }
    }

    IEnumerator MoveDown()
    {
        // With DelayTime 0.1 and RepeatTime 1, the first drop begins 1.1 s in; when looping, this
        // wait overlaps the 1 s up tween, leaving a 0.1 s pause before the next drop.
        yield return new WaitForSeconds(DelayTime);
        yield return new WaitForSeconds(RepeatTime);

        // Offsets are taken from the current position, not m_StartPos: with DownMove 5 and
        // MoveMultiply 1, the object drops 5 units and MoveUp raises it 5.
        Vector3 pos = transform.localPosition;
        pos.y -= DownMove * MoveMultiply;

        tween = transform.DOLocalMove(pos, RepeatTime, Snapping);
        StartCoroutine(MoveUp());
    }
}
