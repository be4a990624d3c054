/*
 * Plays a group of NGUI tweeners together with the sprites they animate, either once or on a loop.
 * Init fills any empty array from the children and derives RepeatTime from the first tweener.
 * Actor then starts a cycle that rewinds and enables every tweener, shows the images and waits
 * RepeatTime. It then either repeats, or hides everything and reparents the actor to m_Home.
 * m_IsPlay stops overlapping cycles.
 */
using UnityEngine;
using System.Collections;


public class MyTweenerActor : WorldObjectAnimation
{
    public bool IsPublicObj;

    public UITweener[] Tweeners;

    public SpriteRenderer[] Images;

    public UISprite[] Sprites;

    /// <summary>
    /// -1 means derive it from the first tweener during Init.
    /// </summary>
    public float RepeatTime = -1;

    public float Size = 1;

    // Where the actor starts; a shared actor that an object takes for a one-shot play comes back
    // here when the play ends, so it is not destroyed with that object.
    Transform m_Home;

    public override bool IsPlay
    {
        get
        {
            return m_IsPlay;
        }
    }

    /// <summary>
    /// On the first enable OnEnable runs before Start, so its Actor call can see arrays Init has
    /// not filled yet; this call retries.
    /// </summary>
    void Start()
    {
        Init();
        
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

    public void Init()
    {
        m_Home = transform.parent;

        if (Tweeners.Length == 0)
        {
            Tweeners = GetComponentsInChildren<UITweener>();

            // Shared actors start with their tweeners off, so nothing animates until Actor enables
            // them.
            if(IsPublicObj)
            {
                foreach (var tween in Tweeners)
                {
                    tween.enabled = false;
                }
            }

            // RepeatTime is derived only when Tweeners was found here rather than assigned; a
            // PingPong duration of 0.5 gives 1.1 s, covering there and back plus 0.1 s.
            if (RepeatTime == -1 && Tweeners.Length != 0)
            {
                if (Tweeners[0].style == UITweener.Style.PingPong)
                {
                    RepeatTime = Tweeners[0].duration * 2 + 0.1f;
                }
                else
                {
                    RepeatTime = Tweeners[0].duration;
                }
            }
        }

        if (Images.Length == 0)
        {
            Images = GetComponentsInChildren<SpriteRenderer>();
        }

        if (Sprites.Length == 0)
        {
            Sprites = GetComponentsInChildren<UISprite>();
        }
    }

    public override void Actor()
    {
        if(gameObject.activeInHierarchy && !m_IsPlay && Tweeners.Length != 0 && (Images.Length != 0 || Sprites.Length != 0))
        {
            m_IsPlay = true;
            ChangeSize();
            StartCoroutine(ActorRepeat());
        }
    }

    void ChangeSize()
    {
        transform.localScale = Vector3.one * Size;
    }

    IEnumerator ActorRepeat()
    {
        ActorObjsSetActive(true);
        ImagesSetActive(true);

        yield return new WaitForSeconds(RepeatTime);

        if (IsLoop)
            StartCoroutine(ActorRepeat());
        else
        {
            m_IsPlay = false;
            ActorObjsSetActive(false);
            ImagesSetActive(false);
            transform.parent = m_Home;
        }
    }

    void ActorObjsSetActive(bool enabled)
    {
        foreach (var tween in Tweeners)
        {
            tween.enabled = enabled;

            if(enabled)
            {
                tween.ResetToBeginning();
            }
        }
    }

    void ImagesSetActive(bool enabled)
    {
        // Any UISprite takes precedence, so SpriteRenderers are left alone whenever Sprites is
        // non-empty.
        if(Sprites.Length != 0)
        {
            foreach (var image in Sprites)
            {
                image.enabled = enabled;
            }
        }
        else
        {
            foreach (var image in Images)
            {
                image.enabled = enabled;
            }
        }
    }
}
