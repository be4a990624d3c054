// Stand-in for NGUI's UIRoot (Tasharen NGUI 3.x): the UI's design resolution and how it fits the
// screen.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth = false;
    public bool fitHeight = true;
}
