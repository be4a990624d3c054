/*
 * Plays a hop on an object that also carries a Spring. After DelayTime it squashes the Spring,
 * tweens the local position up by UpMove and down by DownMove, then squashes again, repeating
 * while IsLoop. m_IsPlay keeps Start and OnEnable from launching two sequences, and OnDisable
 * restores the starting position.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Spring))]
public class Jump : WorldObjectAnimation
{
    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }

    private Spring m_Spring;

    public bool Snapping;
    
    public int UpMove = 10;
    public int DownMove = 10;

    public float DelayTime = 0.2f;
    public float RepeatTime = 0.6f;

    private Vector3 m_StartPos = Vector3.zero;

    /// <summary>
    /// Init runs here because OnEnable, which can call Actor, comes after Awake but before Start.
    /// </summary>
    public void Awake()
    {
        Init();

        m_StartPos = transform.localPosition;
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

    public void Init()
    {
        m_Spring = gameObject.GetComponent<Spring>();
    }

    void OnDisable()
    {
        if (m_StartPos != Vector3.zero)
            transform.localPosition = m_StartPos;

        m_IsPlay = false;
    }

    public override void Actor()
    {
        if (m_Spring.gameObject.activeSelf && !m_IsPlay)
        {
            m_IsPlay = true;
            StartCoroutine(JumpActor());
        }
    }

    IEnumerator JumpActor()
    {
        yield return new WaitForSeconds(DelayTime);
        yield return SpringActor();
        yield return MoveUp();
        yield return MoveDown();
        yield return SpringActor();

        if (IsLoop)
            StartCoroutine(JumpActor());
        else
            m_IsPlay = false;
    }

    IEnumerator SpringActor()
    {
        if(m_Spring.IsLoop)
        {
            m_Spring.IsLoop = false;
            m_Spring.Actor();
            m_Spring.IsLoop = true;
        }
        else
        {
            m_Spring.Actor();
        }

        // Two spring periods cover the Spring's initial wait plus its squash tween; with
        // RepeatTime 0.2 this waits 0.4 s.
        yield return new WaitForSeconds(m_Spring.RepeatTime * 2);
    }

    IEnumerator MoveUp()
    {
        Vector3 pos = transform.localPosition;
        pos.y += UpMove;
        transform.DOLocalMove(pos, RepeatTime, Snapping);
        yield return new WaitForSeconds(RepeatTime);
    }

    IEnumerator MoveDown()
    {
        Vector3 pos = transform.localPosition;
        pos.y -= DownMove;
        transform.DOLocalMove(pos, RepeatTime, Snapping);
        // Shortened by the following squash's wait: with RepeatTime 0.6 and spring 0.2 it waits
        // 0.2 s, and the squash's 0.4 s brings the total to the 0.6 s of the tween.
        yield return new WaitForSeconds(RepeatTime - m_Spring.RepeatTime * 2);
    }
}
