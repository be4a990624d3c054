/*
 * When its animation ends, starts the gold count-up on the shop popup if that popup is open,
 * otherwise on the world map.
 */
using UnityEngine;

public class dailyrewardgoldani : MonoBehaviour
{
    public WorldMapUI m_worldmap;

    public void rewardgoldaniend() {
        if (Popup_Manager.INSTANCE.shoppopchk) {
            Popup_Manager.INSTANCE.popup_list[(int)Popup_list.ShopPop].GetComponent<ShopPop>().AddMyGold();
        }
        else {
            m_worldmap.AddMyGold();
        }
    }
}
