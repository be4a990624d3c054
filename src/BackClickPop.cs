using UnityEngine;

/// <summary>
/// Base of every popup that can be on top of Popup_Manager's stack: the back key calls
/// BackButtonClick on the top popup. Popups override it; the default just closes the popup.
/// </summary>
public class BackClickPop : MonoBehaviour
{
    public virtual void BackButtonClick()
    {
        Close(gameObject);
    }

    /// <summary>
    /// Pops the stack only while this popup is the one on top, so a second close of the same
    /// popup (e.g. a back press that runs two close paths) leaves the popup below it open.
    /// </summary>
    public static void Close(GameObject popup)
    {
        Popup_Manager popupManager = Popup_Manager.INSTANCE;
        if (popupManager.popup_stack.Count > 0 && popupManager.popup_list[popupManager.popup_stack.Peek()] == popup)
        {
            popupManager.Popup_Pop();
        }
    }
}
