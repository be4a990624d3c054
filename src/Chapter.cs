/*
 * Holds a chapter's stages and its save record; the record is read lazily from PlayerPrefs under
 * sd_Key on first access and written back by SaveData.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO.IsolatedStorage;

[Serializable]
public class Chapter
{
    public string sd_Key;
    ///Key 타입으로 저장데이타 생성

    public ChapterSD _sd;
    public List<Stage> m_ListStage = new List<Stage>();

    public ChapterSD m_SD
    {
        get
        {

            if (_sd == null)
            {
                _sd = DataManager.LoadFromPlayerPrefs<ChapterSD>(sd_Key);
            }

            // A missing or unreadable save yields a fresh record, so the getter never returns
            // null.
            if (_sd == null)
                _sd = new ChapterSD();
            return _sd;
        }

        set
        {
            _sd = value; // 값 대입
        }
    }
    public void SaveData()
    {
        DataManager.SaveToPlayerPrefs<ChapterSD>(sd_Key, m_SD);
    }

}
