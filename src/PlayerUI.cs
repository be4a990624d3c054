/*
 * Drives one player's character panel. Callers fill a queue of animation requests, and a single
 * coroutine plays it back: for each entry it flips the character sprite edge-on, swaps the frame
 * and waits. Separate coroutines tween the score label and show the hit effect. Colour requests
 * made before any character sprites are known are queued in ColorDirtyQueue and applied by
 * InitializeCharacter, which takes the character from the object pool under CharacterPivot. At
 * most one playback coroutine and one score tween run at a time, and starting a new score tween
 * stops the previous one.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Jewel.Net;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class PlayerUI : MonoBehaviour
{
    [System.Serializable]
    public enum CharacterAnimationType
    {
        Normal = 1,
        Attack = 2,
        Hit = 3,
        HardAttack = 12,
        HardHit = 13,

        Animation_Idle = 100,
        Animation_Idle_2 = 101,
        Animation_Idle_3 = 102,
        Animation_Hit = 110,
        Animation_Hit_2 = 111
    }

    private const float Spintime = 0.25f;

    private WaitForSeconds waitForAnimationTime;

    [Header("Character")]
    public UILabel Name;
    public UISprite Icon;
    public UISprite HPGauge;
    public UILabel Score;
    public UISprite Character;
    public UISprite ColorTypeIcon;
    public UISprite TurnTypeIcon;
    public TweenScale TurnScaler;
    public int CharacterIndex = 0;

    [Header("Animations")]
    [SerializeField] private float HitObjectsInterval;
    [SerializeField] private GameObject HitEffect;

    [SerializeField] private List<GameObject> Hitobjects = new List<GameObject>();
    [SerializeField] private Animator ChracterAnimator;
    /// <summary>
    /// Drained only by RunAnimationInternal, so entries play only after RunAnmation has been
    /// called.
    /// </summary>
    public Queue<CharacterAnimationType> NextAnimationQueue = new Queue<CharacterAnimationType>();
    [SerializeField] private Transform CharacterPivot;

    private GameObject CharacterInstance;

    /// <summary>
    /// Non-null while RunAnimationInternal is running; RunAnmation checks it so that it never
    /// starts a second copy.
    /// </summary>
    private Coroutine RotateAnimation;
    private List<TweenColor> CharacterSprites = new List<TweenColor>();
    /// <summary>
    /// Colour requests that arrived while CharacterSprites was empty; InitializeCharacter applies
    /// only the newest.
    /// </summary>
    public Queue<bool> ColorDirtyQueue = new Queue<bool>();
    private Coroutine GaugeTextAnimationRoutine;

    [SerializeField] private List<GameObject> Characters;

    public bool HasNextAnimation()
    {
        return NextAnimationQueue.Count > 0;
    }
    /// <summary>
    /// Returns Normal when the queue is empty, so callers never dequeue from an empty queue.
    /// </summary>
    public CharacterAnimationType GetNextAnimationType()
    {
        if (HasNextAnimation())
            return NextAnimationQueue.Dequeue();
        else
            return CharacterAnimationType.Normal;
    }

    public void Awake()
    {
        waitForAnimationTime = new WaitForSeconds(Spintime);
    }

    void OnEnable()
    {
        // Unity stops coroutines when the object is disabled, so the stale handle is cleared here;
        // without this, RunAnmation would never start playback again after the object is
        // re-enabled.
        RotateAnimation = null;
        Character.transform.localEulerAngles = Vector3.zero;

        // Markers are only handed out by GetHitObject while inactive, so all of them are made free
        // again here.
        foreach (var hitbox in Hitobjects)
            hitbox.SetActive(false);
    }

    /// <summary>
    /// Replaces the current character with a pooled copy of origin, first returning the old copy to
    /// the pool.
    /// </summary>
    public void InitializeCharacter(GameObject origin)
    {
        CharacterSprites.Clear();
        if (CharacterInstance != null)
            ObjectPool.Instance.Restore(CharacterInstance);

        CharacterInstance = ObjectPool.Instance.GetObject(origin, CharacterPivot);
        // The copy stays inactive while it is parented, reset and coloured, and is activated only
        // at the end.
        CharacterInstance.SetActive(false);

        CharacterInstance.transform.SetParent(CharacterPivot, false);
        CharacterInstance.transform.localPosition = Vector3.zero;
        CharacterInstance.transform.localScale = Vector3.one;

        ChracterAnimator = CharacterInstance.GetComponent<Animator>();
        // The true flag includes inactive objects, which is needed because the new instance is
        // still inactive here.
        CharacterSprites.AddRange(CharacterPivot.GetComponentsInChildren<TweenColor>(true));

        // Only the newest pending colour request is applied; older ones are dropped.
        while (ColorDirtyQueue.Count > 1)
            ColorDirtyQueue.Dequeue();
        if (ColorDirtyQueue.Count > 0)
            SetCharacterColor(ColorDirtyQueue.Dequeue());

        CharacterInstance.SetActive(true);
    }

    /// <summary>
    /// Starts playback unless it is already running; requests queued during a run are picked up by
    /// the same loop.
    /// </summary>
    public void RunAnmation()
    {
        if (RotateAnimation == null)
            RotateAnimation = StartCoroutine(RunAnimationInternal());
    }

    /// <summary>
    /// Counts the score label from player.Score - delta up to player.Score over 0.75 s, replacing
    /// any score tween in progress.
    /// </summary>
    public void RunGaugeAnimation(PVPData player, float delta)
    {
        if (GaugeTextAnimationRoutine != null)
            StopCoroutine(GaugeTextAnimationRoutine);

        GaugeTextAnimationRoutine = StartCoroutine(GaugeTextAnimation(player, delta, 0.75f));
    }

    /// <summary>
    /// Counts between two explicit values with the number inserted into format; equal values do
    /// nothing and leave a running tween alone.
    /// </summary>
    public void RunGaugeAnimation(string format, int start, int end)
    {
        if (start == end)
            return;
        if (GaugeTextAnimationRoutine != null)
            StopCoroutine(GaugeTextAnimationRoutine);

        GaugeTextAnimationRoutine = StartCoroutine(GaugeTextAnimation(format, start, end, 0.75f));
    }

    public void RunHitObjectAnimation(Vector3 worldPosition)
    {
        // The world point is converted to Character's local coordinates, which are then used as
        // the marker's local position.
        Vector3 localPosition = Character.transform.InverseTransformPoint(worldPosition);
        GameObject hitbox = GetHitObject();
        // GetHitObject returns null when every marker is already active, and then no marker is
        // shown.
        if(hitbox != null)
        {
            hitbox.transform.localPosition = localPosition + new Vector3(0, 0, -3);
            hitbox.SetActive(true);
        }
    }

    public Vector3 GetRandomHitBoxPosition()
    {
        // Picks a local point within ±30% of the sprite's width and between 20% and 80% of its
        // height, then returns it in world space; for a 200×300 sprite, x falls in -60..60 and y
        // in 60..240.
        Vector2 size = new Vector2(Character.width, Character.height);

        Vector3 characterAnchor = new Vector3(Random.Range(-size.x * 0.3f, size.x * 0.3f),
            Random.Range(size.y * 0.2f, size.y * 0.8f), 0);

        return Character.transform.TransformPoint(characterAnchor);
    }

    public void SetCharacterColor(bool toGray)
    {
        // With no sprites known yet, the request is stored for InitializeCharacter, and the loop
        // below then does nothing.
        if(CharacterSprites == null || CharacterSprites.Count <= 0)
        {
            ColorDirtyQueue.Enqueue(toGray);
        }
        
        for (int i = 0; i < CharacterSprites.Count; ++i)
        {
            // True plays each TweenColor forward, false plays it in reverse.
            if(toGray)
                CharacterSprites[i].PlayForward();
            else
                CharacterSprites[i].PlayReverse();
        }
    }

    private GameObject GetHitObject()
    {
        for (int i = 0; i < Hitobjects.Count; ++i)
            if (!Hitobjects[i].activeSelf)
                return Hitobjects[i];

        return null;
    }

    #region AnimationRoutine

    private IEnumerator RunAnimationInternal()
    {
        // Adds a TweenRotation the first time, so RotateFunc always has a tween to drive.
        var rotateComponent = Character.GetComponent<TweenRotation>();
        if (rotateComponent == null)
            rotateComponent = Character.cachedGameObject.AddComponent<TweenRotation>();

        // The queue is checked again after each entry, so entries added during playback play in
        // this same run.
        while (HasNextAnimation())
        {
            var cachedAnimationType = GetNextAnimationType();
            var cachedSpriteName = GetSpriteNameByAnimationType(cachedAnimationType);

            yield return StartCoroutine(RotateFunc(rotateComponent, (isGotoReverse) => 
            {
                // Runs at the halfway point of the flip; the bool argument is not used here.
                Character.spriteName = cachedSpriteName;
                Character.MakePixelPerfect();
            }));

            int hitcount = 0;
            float additionalTime = 0;
            switch (cachedAnimationType)
            {
                case CharacterAnimationType.Hit:
                    // Random.Range with ints excludes the upper bound, so Hit gives 1 or 2 hits
                    // and HardHit 4 or 5.
                    hitcount = Random.Range(1, 3);
                    additionalTime += hitcount * HitObjectsInterval;

                    StartCoroutine(HitObjectAnimation(hitcount));
                    break;
                case CharacterAnimationType.HardHit:
                    hitcount = Random.Range(4, 6);
                    additionalTime += hitcount * HitObjectsInterval;

                    StartCoroutine(HitObjectAnimation(hitcount));
                    StartCoroutine(HitEffectAnimation(additionalTime));
                    break;
                case CharacterAnimationType.Attack:
                    StartCoroutine(AttackAnimation());
                    break;
                case CharacterAnimationType.HardAttack:
                    StartCoroutine(AttackAnimation());
                    break;
            }

            // Each entry lasts the 0.25 s flip plus 0.5 s plus the hit time; for example, HardHit
            // with 4 hits and HitObjectsInterval 0.1 waits 0.9 s after the flip.
            yield return new WaitForSeconds(0.5f + additionalTime);
        }

        // Once the queue is empty, one more flip returns the sprite to the Normal frame, and the
        // handle is then cleared so RunAnmation can start a new run.
        var lastSpriteName = GetSpriteNameByAnimationType(CharacterAnimationType.Normal);
        yield return StartCoroutine(RotateFunc(rotateComponent, (isGotoReverse) =>
        {
            Character.spriteName = lastSpriteName;
            Character.MakePixelPerfect();
        }));
        RotateAnimation = null;
    }

    private IEnumerator RotateFunc(TweenRotation target, System.Action<bool> onSwapTime)
    {
        // Below 180° the flip goes 0→90→180, otherwise 180→270→360; the callback fires at 90 or
        // 270, when the sprite is edge-on, which hides the swap. Because 360 reads back as 0,
        // consecutive flips alternate between the two halves.
        var angle = target.value.eulerAngles.y;
        bool isGotoReversed = angle < 180;

        Vector3 startRotation = new Vector3(0, isGotoReversed ? 0 : 180, 0);
        Vector3 middleRotation = startRotation + Vector3.up * 90f;
        Vector3 endRotation = startRotation + Vector3.up * 180f;

        target.ignoreTimeScale = false;
        // ResetToBeginning restarts the tween at its start; each half lasts 0.125 s to match the
        // wait after it, so a whole flip takes Spintime.
        target.ResetToBeginning();
        target.duration = 0.125f;
        target.method = UITweener.Method.EaseOut;
        target.from = startRotation;
        target.to = middleRotation;
        target.enabled = true;

        target.PlayForward();
        yield return new WaitForSeconds(0.125f);

        if (onSwapTime != null)
            onSwapTime(isGotoReversed);

        target.ignoreTimeScale = false;
        target.ResetToBeginning();
        target.duration = 0.125f;
        target.method = UITweener.Method.EaseOut;
        target.from = middleRotation;
        target.to = endRotation;
        target.enabled = true;

        target.PlayForward();
        yield return new WaitForSeconds(0.125f);
    }

    private IEnumerator HitObjectAnimation(int count)
    {
        yield break;
    }

    private IEnumerator HitEffectAnimation(float duriation)
    {
        // Shows HitEffect after 20% of duriation and keeps it for the full duriation; for 0.5 it
        // waits 0.1 s, then shows the effect for 0.5 s.
        float startDelay = duriation * 0.2f;
        yield return new WaitForSeconds(startDelay);

        HitEffect.SetActive(true);
        yield return new WaitForSeconds(duriation);
        HitEffect.SetActive(false);
    }

    private IEnumerator AttackAnimation()
    {
        yield break;
    }

    private IEnumerator GaugeTextAnimation(PVPData player, float delta, float runtime)
    {
        float t = 0f;
        // Starts from the score before the change; for example, Score 1500 and delta 500 show 1000
        // at t=0 and 1250 at t=0.375 of 0.75 s.
        float defaultValue = player.Score - delta;

        Score.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1f);

        // Text is set before t advances, so the loop never shows the end value; the lines after it
        // set the exact score and undo the 1.3 enlargement.
        while(t < runtime)
        {
            Score.text = (defaultValue + delta * t / runtime).ToString("N0");
            yield return null;
            t += Time.deltaTime;
        }

        Score.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        Score.text = player.Score.ToString("N0");

        GaugeTextAnimationRoutine = null;
        yield break;
    }

    private IEnumerator GaugeTextAnimation(string format, int start, int end, float runtime)
    {
        float t = 0f;
        float defaultValue = start;
        float delta = end - start;

        Score.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1f);

        while (t < runtime)
        {
            // format receives the already formatted number as {0}; for example, start 100 and end
            // 300 show 200 halfway through.
            Score.text = string.Format(format, (defaultValue + delta * t / runtime).ToString("N0"));
            yield return null;
            t += Time.deltaTime;
        }

        Score.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        Score.text = string.Format(format, end.ToString("N0"));

        GaugeTextAnimationRoutine = null;
        yield break;
    }
    #endregion AnimationRoutine

    private string GetSpriteNameByAnimationType(CharacterAnimationType type)
    {
        // Builds character{CharacterIndex+1}_{idx}, with idx 1 for Normal, 2 for attacks, 3 for
        // hits and 0 for any other value; CharacterIndex 0 with HardHit gives character1_3.
        int idx = 0;
        switch (type)
        {
            case CharacterAnimationType.Attack:
            case CharacterAnimationType.HardAttack:
                idx = 2;
                break;
            case CharacterAnimationType.Hit:
            case CharacterAnimationType.HardHit:
                idx = 3;
                break;
            case CharacterAnimationType.Normal:
                idx = 1;
                break;
        }

        return string.Format("character{0}_{1}", CharacterIndex + 1, idx);
    }

    public void RunAnimatorAnimation(int index)
    {
        // Any int is accepted; values that GetStateName has no case for, including 1–13, play the
        // Idle state.
        CharacterAnimationType animationType = (CharacterAnimationType)index;

        string state_name = GetStateName(animationType);

        ChracterAnimator.Play(state_name);
    }

    public void RunAnimatorState(CharacterAnimationType type)
    {
        RunAnimatorAnimation((int)type);
    }

    private string GetStateName(CharacterAnimationType type)
    {
        switch (type)
        {
            case CharacterAnimationType.Animation_Hit:
                return "Hit";
            case CharacterAnimationType.Animation_Hit_2:
                return "Hit_2";
            case CharacterAnimationType.Animation_Idle:
                return "Idle";
            // Idle_2 maps to Eye for characters 1–3 and to face for character 4, and other
            // characters fall back to Idle; Idle_3 has no entry for character 2, which also gets
            // Idle.
            case CharacterAnimationType.Animation_Idle_2:

                switch (CharacterIndex + 1)
                {
                    case 1:
                        return "Eye";
                    case 2:
                        return "Eye";
                    case 3:
                        return "Eye";
                    case 4:
                        return "face";
                    default:
                        break;
                }

                break;
            case CharacterAnimationType.Animation_Idle_3:

                switch (CharacterIndex + 1)
                {
                    case 1:
                        return "mouth";
                    case 3:
                        return "ear_move";
                    case 4:
                        return "weapon";
                    default:
                        break;
                }

                break;
            default:
                break;
        }

        return "Idle";
    }

    public void SetCharacter(UnityEngine.UI.Slider slider)
    {
        if(CharacterInstance != null)
        {
            Destroy(CharacterInstance);
        }
        
        // The slider is 1-based, so a value of 2 selects Characters[1]. Unlike
        // InitializeCharacter, this destroys the old instance and instantiates the new one instead
        // of using the pool.
        CharacterIndex = Mathf.RoundToInt(slider.value - 1);
        CharacterInstance = Instantiate(Characters[CharacterIndex]);
        CharacterInstance.transform.SetParent(CharacterPivot, false);
        CharacterInstance.transform.localPosition = Vector3.zero;
        CharacterInstance.SetActive(true);
        ChracterAnimator = CharacterInstance.GetComponent<Animator>();
        CharacterSprites.Clear();
        // Sprites are gathered from the new instance only and replace the previous list.
        CharacterSprites.AddRange(CharacterInstance.GetComponentsInChildren<TweenColor>(true));
    }
}
