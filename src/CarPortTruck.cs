using UnityEngine;

/// <summary>
/// One food truck shown in the garage or on a popup; m_Item is its row of the food-truck table.
/// </summary>
public class CarPortTruck : MonoBehaviour
{
    public Animator ani;
    public FoodTruckinfo m_Item;

    public void SetInfo(FoodTruckinfo info)
    {
        m_Item = info;
    }
}
