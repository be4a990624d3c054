using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Adds a runtime event at the end of the clip and deactivates the object DeactiveDelay seconds
/// after it fires.
/// </summary>
[RequireComponent(typeof(Animation))]
public class DeactiveAtFinish : MonoBehaviour
{

    [System.Serializable]
    public class MyEvent : UnityEvent<GameObject> { }

    Animation myAnimation;
    public Animation MyAnimation
    {
        get
        {
            if (myAnimation == null)
            {
                myAnimation = GetComponent<Animation>();
            }
            return myAnimation;
        }
    }
    [SerializeField]
    float DeactiveDelay;
    [SerializeField]
    UnityEvent OnFinished;
    AnimationEvent AnimationFinishEvent;

    private void Awake()
    {
        AnimationFinishEvent = new AnimationEvent();
        // The event time is the clip length, so it fires on the clip's last frame.
        AnimationFinishEvent.time = MyAnimation.clip.length;
        AnimationFinishEvent.functionName = "OnAnimationFinished";

        // The event is added to the shared clip asset, so every user of this clip gets it; it is
        // added once, not again by each object that wakes with the clip.
        if (!System.Array.Exists(MyAnimation.clip.events, e => e.functionName == AnimationFinishEvent.functionName))
            MyAnimation.clip.AddEvent(AnimationFinishEvent);

        OnFinished.AddListener(Deactive);
    }

    void OnAnimationFinished()
    {
        OnFinished.Invoke();
    }

    void Deactive()
    {
        StartCoroutine(DelayedDeactive());
    }

    IEnumerator DelayedDeactive()
    {
        yield return new WaitForSeconds(DeactiveDelay);
        gameObject.SetActive(false);
    }
}
