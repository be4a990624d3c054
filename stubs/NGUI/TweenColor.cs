// Stand-in for NGUI's TweenColor (Tasharen NGUI 3.x): tweens the colour of the widget on its object.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    Color mColor = Color.white;

    public Color value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            return widget != null ? widget.color : mColor;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) widget.color = value;
            else mColor = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }
}
