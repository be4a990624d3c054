/*
 * Replays the UITweener components on this same object from a known state. Awake records the local
 * pose when usingDefault is set, and Play optionally rewinds each tweener before playing it
 * forward. OnDisable rewinds all of them and restores the recorded pose, so the next enable starts
 * from it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITweenerResetter : MonoBehaviour
{
    private Vector3 defaultPosition;
    private Vector3 defaultScale;
    private Vector3 defaultRotation;

    [SerializeField]
    private bool usingDefault = true;


    private List<UITweener> Tweeners = new List<UITweener>();

    void Awake()
    {
        if(usingDefault)
        {
            defaultPosition = transform.localPosition;
            defaultScale = transform.localScale;
            defaultRotation = transform.localEulerAngles;
        }
        
        // Only components on this object are gathered, not those on children.
        Tweeners.AddRange(gameObject.GetComponents<UITweener>());
    }

    public void Play(bool withReset)
    {
        foreach (var tween in Tweeners)
        {
            if (withReset)
                tween.ResetToBeginning();

            tween.PlayForward();
        }
    }

    void OnDisable()
    {
        foreach(var tween in Tweeners)
        {
            tween.ResetToBeginning();
        }

        if(usingDefault)
        {
            transform.localPosition = defaultPosition;
            transform.localScale = defaultScale;
            transform.localEulerAngles = defaultRotation;
        }
    }
}
