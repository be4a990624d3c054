/*
 * Drives ambient animations on world objects. Awake on the first instance registers the effect
 * actors by name and, if RandomLoop is on, turns some listed animations into permanent loops at
 * random. A self-restarting coroutine wakes every NextActorDelayTime seconds. It gathers listed
 * animations near the world camera's height and plays one of them picked at random. Effect
 * components look up actors in the static EffectActors table, so they find only actors that an
 * earlier Init registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jewel.Net;
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    public GameObject StageManager;

    public static AnimationManager Instance = null;
    /// <summary>
    /// Static and shared across instances; an actor registered under a name already there (a
    /// reloaded scene's) replaces the old one.
    /// </summary>
    public static Dictionary<string, MyTweenerActor> EffectActors = new Dictionary<string, MyTweenerActor>();
    [SerializeField]
    public List<WorldObjectAnimation> AnimationObjs = new List<WorldObjectAnimation>();
    
    /// <summary>
    /// Each entry is stored in EffectActors under its GameObject's name, so two entries with the
    /// same name leave only the later one.
    /// </summary>
    public List<MyTweenerActor> EarlyEffectActors = new List<MyTweenerActor>();
    public float NextActorDelayTime = 0.5f;

    [SpaceAttribute(20)]
    public bool RandomLoop;
    /// <summary>
    /// Init compares this with an integer roll of 0 to 8, so 3 gives each animation a 3-in-9 chance
    /// to loop, and 9 or 10 makes every eligible one loop.
    /// </summary>
    [Range(1, 10)] public int LoopPercent = 3;
    private void Awake()
    {
        // Only the first live instance registers the actors; after a scene reload the old one is
        // destroyed, so the new one registers them again.
        if (Instance == null)
        {
            Instance = this;
            Init();
        }
    }

    private void OnEnable()
    {
        // Each call here or in OnPlay starts its own repeating chain, which runs alongside any
        // chain already going.
        StartCoroutine(RandomActor());
    }


    public void OnPlay()
    {
        StartCoroutine(RandomActor());
    }


    private void Init()
    {
        foreach (MyTweenerActor actor in EarlyEffectActors)
        {
            EffectActors[actor.name] = actor;
        }

        if (RandomLoop)
        {
            for (int i = 0; i < AnimationObjs.Count; i++)
            {
                int rand = UnityEngine.Random.Range(0, 9);
                if (rand < LoopPercent && AnimationObjs[i] != null && AnimationObjs[i].Active())
                {
                    List<WorldObjectAnimation> Anims = new List<WorldObjectAnimation>();
                    // This gathers every WorldObjectAnimation on the same GameObject, including
                    // this entry itself, so at most one of them per object is set to loop.
                    Anims.AddRange(AnimationObjs[i].GetComponents<WorldObjectAnimation>());
                    if (Anims.Count == 1)
                    {
                        AnimationObjs[i].SetLoop(true);
                    }
                    else
                    {
                        // Walking backwards keeps the remaining indices valid as entries are
                        // removed; removal changes only this local list, not the components.
                        for (int k = Anims.Count - 1; k >= 0; k--)
                        {
                            if (Anims[k].IsCantLoop)
                            {
                                Anims.Remove(Anims[k]);
                            }
                        }

                        // With every animation marked cannot-loop, none is chosen.
                        if (Anims.Count == 0)
                            continue;
                        int ChoiceRand = UnityEngine.Random.Range(0, Anims.Count);
                        Anims[ChoiceRand].SetLoop(true);
                        // The others are marked cannot-loop, so a later list entry on the same
                        // object filters them out and the chosen loop stays the only one.
                        foreach (WorldObjectAnimation Anim in Anims)
                        {
                            if (Anims[ChoiceRand] != Anim)
                            {
                                Anim.IsCantLoop = true;
                            }
                        }
                    }
                }
            }
        }
    }

    private IEnumerator RandomActor()
    {
        // The restart at the end makes one pass run every NextActorDelayTime seconds for as long
        // as this component runs coroutines.
        yield return new WaitForSeconds(NextActorDelayTime);
        List<WorldObjectAnimation> NearObjs = FindNearObjects();
        if (NearObjs.Count != 0)
        {
            // 오브젝트 이펙트 동작
            int Rand = UnityEngine.Random.Range(0, NearObjs.Count);
            if (NearObjs[Rand].IsPlay == false && NearObjs[Rand].gameObject.activeInHierarchy)
            {
                NearObjs[Rand].Actor();
            }
        }
        StartCoroutine(RandomActor());
    }


    private List<WorldObjectAnimation> FindNearObjects()
    {
        List<WorldObjectAnimation> Objs = new List<WorldObjectAnimation>();

        for (int i = 0; i < AnimationObjs.Count; i++)
        {
            if (AnimationObjs[i] == null)
            {
                Debug.Log("Click to \"Init Animation Objects\" Butten");
                continue;
            }
            // An animation counts as near when it is within 1.3 units of the world camera
            // vertically; objects for which IsObjectPool holds and looping animations are left
            // out.
            if (Math.Abs(GameManager.Instance.WorldCamera.transform.position.y - AnimationObjs[i].transform.position.y) < 1.3f && !IsObjectPool(i) && AnimationObjs[i].IsLoop == false)
            {
                Objs.Add(AnimationObjs[i]);
            }
        }
        return Objs;
    }

    private bool IsObjectPool(int index)
    {
        // The cast yields null for any other animation type, and Unity's object-to-bool conversion
        // turns that into false before IsPublicObj is read.
        return (AnimationObjs[index] as MyTweenerActor) && (AnimationObjs[index] as MyTweenerActor).IsPublicObj;
    }
}
