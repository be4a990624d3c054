// Stand-in for NGUI's UIEventTrigger (Tasharen NGUI 3.x): runs its delegates on the touch events
// UICamera sends to the object.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    void OnPress(bool pressed)
    {
        if (!pressed) EventDelegate.Execute(onRelease);
    }
}
