using UnityEngine;

/// <summary>
/// Sits on a banner-style popup (the continue offer) and closes it.
/// </summary>
public class Banner_Pop : MonoBehaviour
{
    /// <summary>
    /// Closes this popup when it is the one on top.
    /// </summary>
    public void MoveToBottom()
    {
        BackClickPop.Close(gameObject);
    }

    /// <summary>
    /// Pops the top of the popup stack, as Popup_Manager.Popup_Pop does.
    /// </summary>
    public void Popup_pop()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
    }
}
