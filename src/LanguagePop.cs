using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Language list. Each button passes its code ("ko", "en", "ja", "zh_TW", "zh_CN", "hi", "ar", "ru",
/// "de", "pl", "fr") to LanguageClick; TableDataManager saves the choice and refreshes every
/// TextLocalizer label.
/// </summary>
public class LanguagePop : BackClickPop
{
    // One mark per button, in the order of TableDataManager.Language.
    public List<GameObject> languagecheck = new List<GameObject>();

    public void Init()
    {
        for (int i = 0; i < languagecheck.Count; i++)
        {
            languagecheck[i].SetActive(i == (int)Singleton<TableDataManager>.Instance.currentLanguage);
        }
    }

    public void LanguageClick(string code)
    {
        Singleton<TableDataManager>.Instance.LocalTextSetting(code);
        GetComponent<Parent_Pop>().MoveToBottom();
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
