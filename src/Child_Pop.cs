using UnityEngine;

/// <summary>
/// Sits on a child popup (one shown over a parent) and closes it, revealing the popup below.
/// </summary>
public class Child_Pop : MonoBehaviour
{
    public void MoveToTop()
    {
        BackClickPop.Close(gameObject);
    }
}
