// Stand-in for NGUI's UIWidget (Tasharen NGUI 3.x): size, colour and alpha of a UI element, held for
// the game to read; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    /// <summary>Sets the widget's rectangle in its parent's space: the centre (the default pivot)
    /// goes to the rectangle's centre, rounded to whole pixels, and the size to its size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        Vector3 position = cachedTransform.localPosition;
        position.x = Mathf.Round(x + width * 0.5f);
        position.y = Mathf.Round(y + height * 0.5f);
        cachedTransform.localPosition = position;
        this.width = Mathf.RoundToInt(width);
        this.height = Mathf.RoundToInt(height);
    }

    /// <summary>Snaps the widget to whole pixels. The headless stand-in has no sprite atlas, so a
    /// sprite keeps the size it has.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 position = cachedTransform.localPosition;
        position.x = Mathf.Round(position.x);
        position.y = Mathf.Round(position.y);
        cachedTransform.localPosition = position;
    }

    /// <summary>Fits the widget's box collider to its size; the headless engine has no colliders, so
    /// the tap area simply is the widget's size.</summary>
    public void ResizeCollider() { }
}
