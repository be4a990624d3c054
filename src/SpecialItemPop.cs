using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Package shop with the Specialitem cards for Table/12_specialitem rows 0 to 3 (package_1 to
/// package_4). InAppPurchaser calls BuyResult with the row of a paid package.
/// </summary>
public class SpecialItemPop : BackClickPop
{
    public List<Specialitem> itemlist = new List<Specialitem>();

    public void Init()
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            itemlist[i].Init(i);
        }
    }

    /// <summary>
    /// Marks package index as bought, then grants its row: itemcnt of each booster and glodcnt
    /// gold, and redraws the cards so the bought one shows sold out.
    /// </summary>
    public void BuyResult(int index)
    {
        switch (index)
        {
            case 0:
                GameManager.Instance.m_GameData.Packageitem1buychk = true;
                break;
            case 1:
                GameManager.Instance.m_GameData.Packageitem2buychk = true;
                break;
            case 2:
                GameManager.Instance.m_GameData.Packageitem3buychk = true;
                break;
            case 3:
                GameManager.Instance.m_GameData.Packageitem4buychk = true;
                break;
        }
        SecurityPlayerPrefs.SetBool("Packageitem" + (index + 1) + "buychk", true);

        Packageitem package = Singleton<TableDataManager>.Instance.m_packageitem[index];

        for (int i = 0; i < GameManager.Instance.m_GameData.MyItemCnt.Count; i++)
        {
            GameManager.Instance.m_GameData.MyItemCnt[i] += package.itemcnt;
            SecurityPlayerPrefs.SetInt("MyItem" + i, GameManager.Instance.m_GameData.MyItemCnt[i]);
        }

        WorldMapUI.instance.GoldSetting(package.glodcnt);

        Init();
    }

    public override void BackButtonClick()
    {
        GetComponent<Parent_Pop>().MoveToBottom();
    }
}
