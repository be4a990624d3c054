/*
 * Shows a paged help popup. Init hides every page but the first and fills each page's first label
 * with localized text from 24 onward; NextPage moves forward one page at a time and closes the
 * popup from the last page.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameinfoPop : BackClickPop
{
    public int nowpage = 0;
    public Child_Pop m_childPop;
    public List<GameObject> infopage = new List<GameObject>();
    public UILabel nowpagelabel;
    public UILabel title;
    public UILabel nextlabel;

    public void Init()
    {
        for (int i = 0; i < infopage.Count; i++)
        {
            infopage[i].SetActive(false);
        }

        nowpage = 0;
        infopage[nowpage].SetActive(true);
        nowpageSetting();

        title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(21);
        nextlabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(23);

        for (int i = 0; i < infopage.Count; i++)
        {
            infopage[i].GetComponentInChildren<UILabel>(true).text = Singleton<TableDataManager>.Instance.GetLocalizeText(24 + i);
        }
    }

    public void NextPage()
    {
        // On the last page the next button closes the popup instead of advancing.
        if ((nowpage + 1) >= infopage.Count)
        {
            m_childPop.MoveToTop();
        }
        else
        {
            for (int i = 0; i < infopage.Count; i++)
            {
                infopage[i].SetActive(false);
            }

            nowpage++;
            infopage[nowpage].SetActive(true);
            nowpageSetting();

            Singleton<SoundManager>.Instance.PlayEffect("button_click");
        }
    }

    public override void BackButtonClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }

    void nowpageSetting()
    {
        // Example: on the third page nowpage is 2 and the label reads "3/9".
        nowpagelabel.text = (nowpage + 1).ToString() + "/9";
    }
}
