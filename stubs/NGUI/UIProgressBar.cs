// Stand-in for NGUI's UIProgressBar (Tasharen NGUI 3.x): base of sliders and scroll bars, with a value
// from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp(value, 0f, 1f); }
    }
}
