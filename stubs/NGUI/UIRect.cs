// Stand-in for NGUI's UIRect (Tasharen NGUI 3.x): base of widgets and panels, with their cached
// object and transform and an alpha.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public GameObject cachedGameObject { get { return gameObject; } }

    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }
}
