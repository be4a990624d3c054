/*
 * Serializable data for tutorial pages: each TutorialInfo component is one page of a stage's
 * tutorial. TutorialManager reads a page to mask board cells and UI targets, place the talk box
 * and character, pick the text and preset seed colours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// coordinate is a board cell (x column, y row), truncated to int by TutorialManager; addPos shifts
/// the mask, with y counted downward.
/// </summary>
[Serializable]
public class BoardInfo
{
    public bool touch;
    public Vector2 coordinate;
    public Vector2 addPos;
}

/// <summary>
/// type and index pick a TutorialTarget registered for the same stage and page; bound is the mask's
/// width and height, centred on the target.
/// </summary>
[Serializable]
public class TargetInfo
{
    public bool touch;
    public bool arrow;
    public UIType type;
    public int index;
    public Vector2 bound;
}


/// <summary>
/// Registered by UI screens so TutorialManager can find the object to mask by stage, page and
/// index.
/// </summary>
[Serializable]
public class TutorialTarget
{
    public int Stage;
    public int Page;
    public int Index;
    public GameObject Obj;
}

public class TutorialInfo : MonoBehaviour
{
    public int m_Stage;
    public int m_Page;

    public List<BoardInfo> List_MaskBoard;
    public List<TargetInfo> List_MaskTarget;

    /// <summary>
    /// TutorialManager clamps this to -320..320 when placing the talk box.
    /// </summary>
    [Range(340, -340)]
    public float m_TalkBox_Hight;
    public bool m_ArrowBottom;
    public bool m_BtnBottom;

    public int m_TextTableIndex;
    public TutorialCharacterPosition CharacterPosition = TutorialCharacterPosition.Right;
    public List<ColorType> List_Seed;
}
