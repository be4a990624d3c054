/*
 * Fills the sale popup's labels from localized text ids. The buy button and the back key both call
 * MoveToTop on the attached Child_Pop.
 */
using UnityEngine;
using DG.Tweening;

public class SuperSale : BackClickPop {

	public UILabel title;
	public UILabel beforeprice;
	public UILabel saleprice;
	public UILabel goldlabel;
	public UILabel info;
	public UILabel Button;

	public void Init()
	{
		title.text = Singleton<TableDataManager>.Instance.GetLocalizeText (15);
		saleprice.text = Singleton<TableDataManager>.Instance.GetLocalizeText (133);
		beforeprice.text = Singleton<TableDataManager>.Instance.GetLocalizeText (134);
		info.text = Singleton<TableDataManager>.Instance.GetLocalizeText (17);
		Button.text = Singleton<TableDataManager>.Instance.GetLocalizeText (146);
	}

	public void buybuttonclick()
	{
		GetComponent<Child_Pop>().MoveToTop ();

    }
	public override void BackButtonClick ()
	{
		GetComponent<Child_Pop>().MoveToTop ();
	}
}
