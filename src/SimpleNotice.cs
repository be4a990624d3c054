/*
 * Runs OnClickEvent when clicked, and runs OnDisableEvent Duriation seconds after the latest
 * click. OnDisableEvent also runs whenever the component is disabled. Every click restarts the
 * timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SimpleNotice : MonoBehaviour
{
    [SerializeField]
    UnityEvent OnClickEvent;
    [SerializeField]
    float Duriation;
    [SerializeField]
    UnityEvent OnDisableEvent;

    Coroutine TimerRoutine;
    public void OnClick()
    {
        // GetPersistentEventCount counts only listeners set in the Inspector, so listeners added
        // at runtime by themselves never cause an invoke here.
        if (OnClickEvent.GetPersistentEventCount() > 0 && OnClickEvent != null)
        {
            OnClickEvent.Invoke();
        }

        // Restarting pushes the end back: clicks at 0 s and 1 s with Duriation 3 end at 4 s.
        if (TimerRoutine != null)
        {
            StopCoroutine(TimerRoutine);
        }

        TimerRoutine = StartCoroutine(Timer());
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(Duriation);
        TimeEnd();
        TimerRoutine = null;
    }
    void TimeEnd()
    {
        if (OnDisableEvent.GetPersistentEventCount() > 0 && OnDisableEvent != null)
        {
            OnDisableEvent.Invoke();
        }
    }

    /// <summary>
    /// Runs the same end event when the object is disabled, even if the timer hasn't run out.
    /// </summary>
    private void OnDisable()
    {
        if (OnDisableEvent.GetPersistentEventCount() > 0 && OnDisableEvent != null)
        {
            OnDisableEvent.Invoke();
        }
    }
}
