// Stand-in for NGUI's UITextList (Tasharen NGUI 3.x): paragraphs added to a label, with the scroll bar
// that scrolls through them.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public UIProgressBar scrollBar;

    List<string> mParagraphs = new List<string>();

    /// <summary>Adds a paragraph; the label shows all paragraphs, one per line.</summary>
    public void Add(string text)
    {
        mParagraphs.Add(text);
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
    }
}
