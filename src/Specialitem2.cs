/*
 * Shows one of the later package entries by adding 4 to the given index, so the entries read table
 * rows 4 to 7. It uses the same localized-price fallback as the first four packages, and it hides
 * the price and OK label once that row's bought flag is set.
 */
using UnityEngine;

public class Specialitem2 : MonoBehaviour {
	public UILabel itemsetcnt;
	public UISprite closebg;
	public UILabel oktxt;
    public UILabel price;
	public UILabel closebutton;
	int tableindex;

	public void Init(int index)
    {
		// An index of 0 reads table row 4 and is checked against Packageitem5buychk.
		tableindex = index+4;
		itemsetcnt.text = Singleton<TableDataManager>.Instance.m_packageitem[tableindex].itemcnt.ToString();
		oktxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText (201);
		closebutton.text = Singleton<TableDataManager>.Instance.GetLocalizeText (222);
        price.text =  "$" + Singleton<TableDataManager>.Instance.m_packageitem[tableindex].price;
        string strprice = InAppPurchaser.Instance.LocalePrice((ProductKind)(ProductKind.package_1 + tableindex));

        if (!strprice.Equals("null"))
        {
            price.text = strprice;
        }
        
		// && binds tighter than ||, so each flag counts only for its own row. A row outside 4 to 7
		// always takes the on-sale branch.
		if (GameManager.Instance.m_GameData.Packageitem5buychk&&tableindex ==4||GameManager.Instance.m_GameData.Packageitem6buychk && tableindex == 5||
			GameManager.Instance.m_GameData.Packageitem7buychk && tableindex == 6||GameManager.Instance.m_GameData.Packageitem8buychk && tableindex == 7) 
		{
			closebg.gameObject.SetActive(true);
            closebutton.gameObject.SetActive(true);
            oktxt.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
        }
		else
		{
			closebg.gameObject.SetActive(false);
            closebutton.gameObject.SetActive(false);
            oktxt.gameObject.SetActive(true);
            price.gameObject.SetActive(true);
        }
	}

	public void SpecialbuyClick()
	{
		Singleton<SoundManager>.Instance.PlayEffect ("button_click", false, 1f);
        
	}
}
