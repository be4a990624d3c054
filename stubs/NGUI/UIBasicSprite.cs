// Stand-in for NGUI's UIBasicSprite (Tasharen NGUI 3.x): base of UISprite and UITexture, with the
// filled part of the sprite.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    [SerializeField] protected float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp(value, 0f, 1f); }
    }
}
