/*
 * Keeps a UILabel's text in the current language. Each instance adds its SetText to a static event
 * in Awake and removes it in OnDestroy. LocalSet therefore refreshes every instance that has
 * woken, including ones disabled since, and OnEnable refreshes an instance again whenever it is
 * shown.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using static TableDataManager;

[RequireComponent(typeof(UILabel))]
public class TextLocalizer : MonoBehaviour
{
    // 텍스트 인덱스(환경에 맞는 언어 텍스트 위해)
    [SerializeField]
    private int TextIndex;

    [SerializeField]
    private string format = string.Empty;

    private UILabel label;
    private static event Action OnLocalChanged;

    // OverrideText 내부에 사용 
    [Serializable]
    public class OverrideTextPair
    {
        public TableDataManager.Language targetLanguage;
        public string text;
    }

    public List<OverrideTextPair> OverrideText = new List<OverrideTextPair>();

    public UILabel Label
    {
        get
        {
            // The label is looked up on first use, so SetText works whichever callback reaches it
            // first.
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }

            return label;
        }

    }

    private void Awake()
    {
        OnLocalChanged += SetText;
    }

    private void OnEnable()
    {
        SetText();
    }

    // 언어별 텍스트 세팅하는 것 오버라이드 B아니면 언어별 통합 텍스트 세팅
    private void SetText()
    {
        // A per-language override wins. Otherwise the table text for TextIndex is used, inserted
        // into format as {0} when format is set, so the format [{0}] and the text Start give
        // [Start].
        var overridePair = OverrideText.Find(r => r.targetLanguage == TableDataManager.Instance.currentLanguage);

        if(overridePair != null)
        {
            Label.text = overridePair.text;
        }
        else if (string.IsNullOrEmpty(format))
        {
            Label.text = TableDataManager.Instance.GetLocalizeText(TextIndex);
        }
        else if (string.IsNullOrEmpty(format) == false)
        {
            Label.text = string.Format(format, TableDataManager.Instance.GetLocalizeText(TextIndex));
        }
    }

    private void OnDestroy()
    {
        OnLocalChanged -= SetText;
    }

    public static void LocalSet()
    {
        if (OnLocalChanged != null)
        {
            OnLocalChanged();
        }
    }
}
