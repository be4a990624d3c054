/*
 * Ends the truck gold-plus animation by hiding itself and handing control back to the result
 * popup.
 */
using UnityEngine;

public class GoldPlusAni : MonoBehaviour
{
    public GameResultPop m_gameresultpop;


    public void truckgoldplusaniend()
    {

        gameObject.SetActive(false);
        m_gameresultpop.goldplussetting();
        m_gameresultpop.scoregoldani();
        m_gameresultpop.RewardFoodTruckPop();
    }
}
