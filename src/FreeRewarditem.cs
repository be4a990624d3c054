/*
 * Fills one free-reward row from table entry index. It shows a one-based row number and the
 * entry's amount, plus a gold or item sprite named from the entry's kind. The current entry gets a
 * highlight and a larger font.
 */
using UnityEngine;

public class FreeRewarditem : MonoBehaviour
{
    public UILabel listindex;
    public UISprite rewarditem;
    public UILabel rewarditemcount;
    public UILabel cooltimelabel;
    public int itemindex;
    public UISprite nowreward;
    public void Init(int index)
    {
        nowreward.gameObject.SetActive(false);
        itemindex = index;
        listindex.text = (itemindex + 1).ToString();
        if(itemindex == GameManager.Instance.m_GameData.FreeRewardnowindex)
        {
            nowreward.gameObject.SetActive(true);
            listindex.fontSize = 30;
        }
        rewardSetting(itemindex);
    }
    public void rewardSetting(int index)
    {
        switch (Singleton<TableDataManager>.Instance.m_FreeRewardlist[index].type)
        {
            case 0:
                // kind is appended directly, so kind 3 gives gold_03; a type other than 0 or 1
                // keeps the previous sprite.
                rewarditem.spriteName = "gold_0" + Singleton<TableDataManager>.Instance.m_FreeRewardlist[index].kind;
                break;
            case 1:
                rewarditem.spriteName = "item_0" + Singleton<TableDataManager>.Instance.m_FreeRewardlist[index].kind;
                break;
        }
        rewarditemcount.text = Singleton<TableDataManager>.Instance.m_FreeRewardlist[index].reward.ToString();
        
    }
}
