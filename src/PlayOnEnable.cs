/*
 * Plays the required Animation component's default clip whenever the object is enabled and stops
 * it when disabled; the component is fetched lazily once.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class PlayOnEnable : MonoBehaviour
{
    private Animation myAnimation;

    public Animation MyAnimation {
        get {
            if (myAnimation == null) {
                myAnimation = GetComponent<Animation>();
            }
            return myAnimation;
        }
    }
    
    void OnEnable()
    {
        MyAnimation.Play();
    }
    void OnDisable()
    {
        MyAnimation.Stop();
    }
}
