/*
 * Plays a named effect actor from AnimationManager's table at this object or at its Pivot. A
 * looping effect gets a private copy, while a one-shot effect reuses the shared registered actor,
 * and IsPlay reports that actor's state.
 */
using UnityEngine;

public class EffectActor : WorldObjectAnimation
{
    public string EffectName = string.Empty;
    MyTweenerActor AnimationActor;

    public Transform Pivot;
    public override bool IsPlay
    {
        get
        {
            return AnimationActor != null ? AnimationActor.IsPlay : m_IsPlay;
        }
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
        // On the first enable Init has not yet run, since OnEnable comes before Start, so this
        // call finds no actor and Start does the first play.
        if (IsLoop)
        {
            Actor();
        }
    }

    public void Init()
    {
        if (AnimationManager.EffectActors.ContainsKey(EffectName))
        {
            if (IsLoop)
            {
                AnimationActor = Instantiate(AnimationManager.EffectActors[EffectName]);
            }
            else
            {
                AnimationActor = AnimationManager.EffectActors[EffectName];
            }
            // On a shared actor this overwrites the flag that every other user of it sees.
            AnimationActor.IsLoop = IsLoop;
        }
    }


    public override void Actor()
    {
        if (AnimationActor != null && IsPlay == false)
        {
            // Reparenting moves the shared actor to whichever object triggers it, until its play
            // ends and it goes back to where it started.
            AnimationActor.transform.parent = Pivot ? Pivot : transform;
            AnimationActor.transform.localPosition = Vector3.zero;
            AnimationActor.transform.localRotation = Quaternion.identity;
            AnimationActor.transform.localScale = Vector3.one;
            AnimationActor.Actor();
        }
    }
}
