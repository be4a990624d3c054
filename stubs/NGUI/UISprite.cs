// Stand-in for NGUI's UISprite (Tasharen NGUI 3.x): the atlas sprite a widget shows, plus the
// project's own GrayScale switch added to its NGUI copy.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] bool mGrayScale;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; }
    }

    /// <summary>Shows the sprite in grey (locked) or in its colours.</summary>
    public void GrayScale(bool on)
    {
        mGrayScale = on;
    }
}
