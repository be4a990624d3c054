using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Second package shop with the Specialitem2 cards for Table/12_specialitem rows 4 to 7.
/// </summary>
public class SpecialItemPop2 : BackClickPop
{
    public List<Specialitem2> itemlist = new List<Specialitem2>();

    public void Init()
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            itemlist[i].Init(i);
        }
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
