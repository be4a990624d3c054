// Stand-in for NGUI's UIAnchor (Tasharen NGUI 3.x): anchors an object to a screen side; the offset is
// a fraction of the screen size.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 relativeOffset;
}
