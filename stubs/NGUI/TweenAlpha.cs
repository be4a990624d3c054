// Stand-in for NGUI's TweenAlpha (Tasharen NGUI 3.x): tweens the alpha of the widget or panel on its
// object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float mAlpha = 1f;

    public float value
    {
        get
        {
            UIRect rect = GetComponent<UIRect>();
            // Without a UIRect, this stub keeps the alpha only in mAlpha; NGUI instead falls back
            // to a SpriteRenderer or the renderer's material.
            return rect != null ? rect.alpha : mAlpha;
        }
        set
        {
            UIRect rect = GetComponent<UIRect>();
            if (rect != null) rect.alpha = value;
            else mAlpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay = 0f)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration, delay);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
