using UnityEngine;

/// <summary>
/// On Start, sets the TweenAlpha on the same object to run from -1 to 1 over 0.2 s.
/// </summary>
public class spriteAlpha : MonoBehaviour {

    public TweenAlpha ta;
	void Start ()
    {
        ta = GetComponent<TweenAlpha>();
        ta.from = -1.0f;
        ta.to = 1.0f;
        ta.duration = 0.2f;
    }
	
}
