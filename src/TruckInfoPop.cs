/*
 * Builds bonus lines for the truck at truckGrade from the food-truck table. Each positive value
 * among move, score, gold and bonus adds a localized label followed by the number. The number of
 * lines picks which layout in infolist is shown and filled. With no positive bonus, a first-truck
 * message appears instead. The share button and the back key are also handled here.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class TruckInfoPop : BackClickPop {

	public UILabel titletxt;
	public UILabel sharetxt;
	public UILabel oktxt;
	public CarPortTruck MyTruck;
	public List<string> infotxtlist;
	public List<GameObject> infolist = new List<GameObject>();
	public int truckGrade = 0;
	public GameObject okbtn;
	public UILabel firsttrucklabel;
	public UISprite truckbg;

	public void Init () {

	}
	public void TruckinfoSetting()
	{
        // Starts at -1 so it ends at the number of lines minus one. Three positive bonuses give 2,
        // so infolist[2] is shown, and that layout needs at least three labels.
        int infoindex = -1;
		if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].moveplus>0)
		{

			string s = Singleton<TableDataManager>.Instance.GetLocalizeText(120)+Singleton<TableDataManager>.Instance.m_Foodtruck [truckGrade].moveplus.ToString();
			infotxtlist.Add(s);
			infoindex++;

		}
		if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].scoreplus>0)
		{
			string s = Singleton<TableDataManager>.Instance.GetLocalizeText(121) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].scoreplus.ToString();
			infotxtlist.Add(s);
			infoindex++;
		}
		if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].goldplus>0)
		{
			string s = Singleton<TableDataManager>.Instance.GetLocalizeText(122) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].goldplus.ToString();
			infotxtlist.Add(s);
			infoindex++;
		}
		if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].bonusplus>0)
		{
			string s = Singleton<TableDataManager>.Instance.GetLocalizeText(123) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].bonusplus.ToString();
			infotxtlist.Add(s);
			infoindex++;
		}


        if (infoindex >= 0)
        {
            infolist[infoindex].SetActive(true);
            for (int i = 0; i < infotxtlist.Count; i++)
            {
                infolist[infoindex].GetComponent<truckinfotxt>().infotxt[i].text = infotxtlist[i];
            }

        }
        // This branch runs when no bonus line was added.
        if (infotxtlist.Count == 0)
        {

            firsttrucklabel.gameObject.SetActive(true);
            firsttrucklabel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(180);
        }

	}
    public void TruckBGSetting()
    {
        // Parts count from 0 and the sprites from 1, so part 0 shows "Theme1".
        truckbg.spriteName = "Theme" + (StageItemManager.Instance.CurrentPart + 1).ToString();
    }
    public void buttonclick()
	{
		OnShareButton ();
	}

	public void OnShareButton()
	{
		GeneralShare gs = new GeneralShare ();
		gs.shareText ("MyGameApp","Message");
	}

	public override void BackButtonClick ()
	{
		GetComponent<Child_Pop>().MoveToTop ();
	}
}
