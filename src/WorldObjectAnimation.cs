/*
 * Base for the looping animations: subclasses use m_IsPlay to block overlapping runs and read
 * IsLoop each cycle, and SetLoop is ignored when IsCantLoop is set.
 */
using UnityEngine;

public abstract class WorldObjectAnimation : MonoBehaviour
{
    protected bool m_IsPlay = false;

    public bool IsCantLoop;
    public bool IsLoop;
    
    [SerializeField]
    public abstract bool IsPlay { get; }
    public abstract void Actor();    

    public void SetLoop(bool isLoop)
    {
        if (IsCantLoop) return;

        IsLoop = isLoop;
    }

    public bool Active()
    {
        return enabled;
    }

    public void Enable()
    {
        enabled = true;
    }

    public void Disable()
    {
        enabled = false;
    }
}
