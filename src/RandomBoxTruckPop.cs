/*
 * Shows the truck won from a random box. Init resets the popup, loads the truck for GameManager's
 * m_randomGrade and starts EffectStart, which lights the star effects one by one and then reveals
 * the bonus lines and the OK button. TruckinfoSetting turns the truck's positive bonuses into text
 * lines, and Okclick closes the popup through Popup_Manager and, when the roll set a new best
 * grade, plays the car port truck change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomBoxTruckPop : BackClickPop
{
    int effect_index = 0;
    public UISprite mybesttruck;
    int truckGrade;

    public CarPortTruck MyTruck;
    public List<ParticleSystem> effectstar = new List<ParticleSystem>();
    public List<GameObject> infolist = new List<GameObject>();
    public List<string> infotxtlist;
    public UILabel titletxt;
    public UISprite truckinfobg;

    public GameObject okbtn;
	// Use this for initialization
	public void Init()
    {
        // Lines from the previous showing are removed, because TruckinfoSetting only appends.
        for (int i = infotxtlist.Count - 1; i >= 0; i--)
        {
            infotxtlist.RemoveAt(i);
        }

        for(int i =0; i < infolist.Count; i++)
        {
            infolist[i].gameObject.SetActive(false);
        }

        okbtn.SetActive(false);
        truckinfobg.gameObject.SetActive(false);

        effect_index = 0;

        for(int i = 0; i < effectstar.Count; i++)
        {
            effectstar[i].gameObject.SetActive(false);
            effectstar[i].Stop();
        }
        // Used as a row index into the food truck table, so it has to be a valid row.
        truckGrade = GameManager.Instance.m_randomGrade;

        FoodTruckinfo foodtruckinformation = Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade];

        MyTruck.SetInfo(foodtruckinformation);

        effect_index = 0;
        mybesttruck.gameObject.SetActive(true);
        StartCoroutine(EffectStart());
        // Example: grade 2 gives the title "3. " followed by localized text 60.
        titletxt.text = (truckGrade + 1) + ". " + Singleton<TableDataManager>.Instance.GetLocalizeText(58 + truckGrade);
	}

    IEnumerator EffectStart()
    {
        // With three stars: 0.5 s, then one star every 0.1 s, 0.5 s more before the bonus lines,
        // and 0.2 s before OK appears, about 1.5 s in total.
        yield return new WaitForSeconds(0.5f);
        while(effect_index < effectstar.Count)
        {
            effectstar[effect_index].gameObject.SetActive(true);
            effectstar[effect_index].Play();
            effect_index++;
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.5f);

        truckinfobg.gameObject.SetActive(true);
        TruckinfoSetting();
        yield return new WaitForSeconds(0.2f);
        okbtn.SetActive(true);
    }

    public void mybesttruckinfosetting()
    {
        // Shows the bonus lines and OK at once, without the star sequence; each call appends the
        // lines again and only Init empties them.
        truckinfobg.gameObject.SetActive(true);
        TruckinfoSetting();
        okbtn.SetActive(true);
    }

    public void TruckinfoSetting()
    {
        // Ends as the number of positive bonuses minus one and picks the layout with that many
        // lines: moveplus 2 and goldplus 5 give two entries, so infolist[1] shows both. With no
        // positive bonus nothing is shown. infolist needs four layouts, each holding as many
        // labels as its position plus one.
        int setindex = -1;
        if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].moveplus > 0)
        {
            string str1 = Singleton<TableDataManager>.Instance.GetLocalizeText(120) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].moveplus;
            infotxtlist.Add(str1);
            setindex++;
        }
        if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].scoreplus > 0)
        {
            string str1 = Singleton<TableDataManager>.Instance.GetLocalizeText(121) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].scoreplus;
            infotxtlist.Add(str1);
            setindex++;
        }
        if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].goldplus > 0)
        {
            string str1 = Singleton<TableDataManager>.Instance.GetLocalizeText(122) + Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].goldplus;
            infotxtlist.Add(str1);
            setindex++;
        }
        if (Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].bonusplus > 0)
        {
            string str1 = Singleton<TableDataManager>.Instance.GetLocalizeText(123) +  Singleton<TableDataManager>.Instance.m_Foodtruck[truckGrade].bonusplus;
            infotxtlist.Add(str1);
            setindex++;
        }
        if (setindex >= 0)
        {
            infolist[setindex].SetActive(true);

            for(int i = 0; i < infotxtlist.Count; i++)
            {
                infolist[setindex].GetComponent<truckinfotxt>().infotxt[i].text = infotxtlist[i];
            }
        }
    }

    public void Okclick()
    {
        // Closed first; then, if this roll set a new best grade, the car port's best truck is
        // shown with the TRUCK_CHANGE animation and renamed, and the flag is cleared so this plays
        // once.
        Popup_Manager.INSTANCE.Popup_Pop();



        if (GameManager.Instance.m_randombestgrade)
        {
           
            CarPortManager.Instance.m_myBestFoodTruck.gameObject.SetActive(true);
            CarPortManager.Instance.m_myBestFoodTruck.gameObject.GetComponent<Animator>().SetBool("TRUCK_CHANGE",true);
            CarPortManager.Instance.MyfoodTruckNameChange();


            GameManager.Instance.m_randombestgrade = false;
        }
    }

    public override void BackButtonClick()
    {
        Okclick();
    }
}
