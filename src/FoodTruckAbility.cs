/*
 * Toggles a gold-bonus sprite and then has GameResultPop play its gold animation; AbilityEnd
 * clears the animator's ability flag and the popup's flag.
 */
using UnityEngine;

public class FoodTruckAbility : MonoBehaviour
{
    public UISprite goldplus;
    public GameResultPop m_gameresultpop;


    public void GoldPlusStart()
    {
        goldplus.gameObject.SetActive(true);
    }
    public void GoldPlusenEnd()
    {
        goldplus.gameObject.SetActive(false);
        m_gameresultpop.truckgoldplusani();
    }
    public void AbilityEnd()
    {
        GetComponent<Animator>().SetBool("ABILITY_CHK", false);
        m_gameresultpop.foodtruckabilitychk = false;
    }
}
