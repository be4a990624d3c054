/*
 * Picks a random-box tier from the total stage count: 100 to 249 gives 0, 250 to 449 gives 1, and
 * 450 or more gives 2. The tier sets the box sprite, the description text id (211 plus the tier)
 * and the price shown. Below 100 stages the tier keeps its previous value, which starts at 0. The
 * back key and the exit button both return to the game through Parent_Pop.
 */
using UnityEngine;

public class TruckShopPop : BackClickPop
{

    public UILabel titletxt;
    int[] openlevel = { 100, 250, 450 };
    /// <summary>
    /// Prices are listed in tier order, so tier 1 shows 12000.
    /// </summary>
    int[] price = { 5000, 12000, 25000 };
    int[] randomgrade = { 5, 9, 13 };

    public int randomboxindex;
    
    public UILabel infotext1;
    public UILabel infotext2;
    public UILabel pricetext;
    public UISprite RandomBox;
    public void Init()
    {
        // The best-grade flag is cleared each time the shop opens.
        GameManager.Instance.m_randombestgrade = false;
        titletxt.text = Singleton<TableDataManager>.Instance.GetLocalizeText(210);
        if (StageItemManager.Instance.TotalnowStage >= 100 && StageItemManager.Instance.TotalnowStage < 250)
        {
            randomboxindex = 0;
        }
        else if(StageItemManager.Instance.TotalnowStage >= 250 && StageItemManager.Instance.TotalnowStage <450)
        {
            randomboxindex = 1;
        }
        else if(StageItemManager.Instance.TotalnowStage >= 450)
        {
            randomboxindex = 2;
        }
        // Tiers 0 to 2 show the sprites "randombox1" to "randombox3".
        RandomBox.spriteName = "randombox" + (randomboxindex+1).ToString();
        infotext1.text = Singleton<TableDataManager>.Instance.GetLocalizeText(211+ randomboxindex);
        pricetext.text = price[randomboxindex].ToString();
        infotext2.text = Singleton<TableDataManager>.Instance.GetLocalizeText(214);



    }

    public void RandomBoxClick()
    {
    }

    public override void BackButtonClick()
    {
        ExitClick();
    }

    public void ExitClick()
    {
        GetComponent<Parent_Pop>().ComeBackGame();
    }

    public void BuyResult(int packageindex)
    {
    }

}
