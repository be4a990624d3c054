using UnityEngine;

public class AddUITextList : MonoBehaviour
{
	private UITextList m_UITextList;
	private string m_Text = string.Empty;

	/// <summary>
	/// Caches the label text; the engine calls OnEnable right after Awake, which adds it the first
	/// time.
	/// </summary>
	void Awake()
	{
		m_UITextList = GetComponent<UITextList>();
		m_Text = m_UITextList.textLabel.text.ToString();
	}

	void OnEnable()
	{
		// Each enable scrolls back to the top and appends the text once more, so the list grows on
		// every re-enable.
		m_UITextList.scrollBar.value = 0;
		m_UITextList.Add (m_Text);
	}
}
