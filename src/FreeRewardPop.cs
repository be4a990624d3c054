/*
 * Lists the free-reward table. GridSetting initializes one grid child per table entry and moves
 * the m_Current marker to the row matching the saved FreeRewardnowindex. OK and back both close
 * the popup.
 */
using UnityEngine;

public class FreeRewardPop : BackClickPop
{
    public UIScrollView m_scrollview;
    public UIGrid m_Grid;
    public UILabel titletxt;
    public GameObject m_Current;
    public void Init()
    {
        titletxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(197);
        GridSetting();
    }
    void GridSetting()
    {
        for (int i = 0; i < Singleton<TableDataManager>.Instance.m_FreeRewardlist.Count; i++)
        {
            // The grid must already hold at least as many children as the table has entries.
            Transform childobj = m_Grid.GetChild(i);
            childobj.GetComponent<FreeRewarditem>().Init(i);
            if (GameManager.Instance.m_GameData.FreeRewardnowindex == i)
            {
                // The marker takes the row's world y, then moves 10 local units lower.
                m_Current.transform.position = new Vector3(m_Current.transform.position.x, childobj.transform.position.y, 0);
                m_Current.transform.localPosition -= new Vector3(0, 10f, 0);
            }
        }
    }
    public override void BackButtonClick()
    {
        OkClick();
    }
    public void OkClick()
    {
        GetComponent<Child_Pop>().MoveToTop();
    }
}
