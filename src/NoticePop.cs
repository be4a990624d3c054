using UnityEngine;
using System;

/// <summary>
/// One-line notice. Callers fill it with notice_setting before pushing popup 33; OK or back closes
/// it and then runs the callback given with the text.
/// </summary>
public class NoticePop : BackClickPop
{
    public UILabel noticetxt;
    public UILabel oktxt;

    Action m_onClose;

    public void Init()
    {
        oktxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(10);
    }

    public void notice_setting(string text, Action onClose = null)
    {
        noticetxt.text = text;
        m_onClose = onClose;
    }

    /// <summary>
    /// The callback is cleared before it runs, so a later notice does not re-run an old one.
    /// </summary>
    public void OkClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();

        Action onClose = m_onClose;
        m_onClose = null;
        if (onClose != null)
            onClose();
    }

    public override void BackButtonClick()
    {
        OkClick();
    }
}
