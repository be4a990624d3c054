/*
 * Sets up one random truck box card. Init takes its position, 0 to 2, writes its name, the shared
 * info text and its price, and covers the card with a closed overlay and message until the
 * player's TotalnowStage reaches that box's level.
 */
using UnityEngine.UI;
using UnityEngine;

public class RandomTruckBox : MonoBehaviour
{
    int[] openlevel = new int[3] { 
        100,
        250,
        450
    };

    int[] price = new int[3] {
        5000,
        12000,
        25000 };

    int[] randomgrade = new int[3] { 5, 9, 13 };

    public int randomboxindex;

    public UILabel infotext1;
    public UILabel infotext2;
    public UILabel pricetext;
    public UILabel opentext;

    public UISprite closebg;

    // Use this for initialization
    public void Init(int index)
    {
        randomboxindex = index;

        // The overlay and message start shown, and each case hides them once its stage is reached:
        // box 0 at stage 100, boxes 1 and 2 at stage 250.
        closebg.gameObject.SetActive(true);
        opentext.gameObject.SetActive(true);
        switch (randomboxindex)
        {
            case 0:
                infotext1.text = Singleton<TableDataManager>.Instance.GetLocalizeText(211);
                if (StageItemManager.Instance.TotalnowStage >= 100)
                {
                    closebg.gameObject.SetActive(false);
                    opentext.gameObject.SetActive(false);
                }
                else
                {
                    opentext.gameObject.SetActive(true);
                    opentext.text = Singleton<TableDataManager>.Instance.GetLocalizeText(215);
                }
                break;
            case 1:
                infotext1.text = Singleton<TableDataManager>.Instance.GetLocalizeText(212);
                if (StageItemManager.Instance.TotalnowStage >= 250)
                {
                    closebg.gameObject.SetActive(false);
                    opentext.gameObject.SetActive(false);
                }
                else
                {
                    opentext.gameObject.SetActive(true);
                    opentext.text = Singleton<TableDataManager>.Instance.GetLocalizeText(216);
                }
                break;
            case 2:
                infotext1.text = Singleton<TableDataManager>.Instance.GetLocalizeText(213);
                if (StageItemManager.Instance.TotalnowStage >= 250)
                {
                    closebg.gameObject.SetActive(false);
                    opentext.gameObject.SetActive(false);
                }
                else
                {
                    opentext.gameObject.SetActive(true);
                    opentext.text = Singleton<TableDataManager>.Instance.GetLocalizeText(217);
                }
                break;
        }

        // Example: index 1 shows 12000. An index outside 0 to 2 matches no case above and throws
        // IndexOutOfRangeException here.
        pricetext.text = price[randomboxindex] + "";
        infotext2.text = Singleton<TableDataManager>.Instance.GetLocalizeText(214);
    }

    public void RandomBoxClick()
    {
    }
}
