using UnityEngine;

/// <summary>
/// Shows the best food truck of the car port. Like RandomBoxTruckPop it has no slide helper and
/// closes straight through Popup_Manager.
/// </summary>
public class MyBestTruckPop : BackClickPop
{
    public CarPortTruck MyTruck;

    public void Init()
    {
        MyTruck.SetInfo(CarPortManager.Instance.m_myBestFoodTruck.m_Item);
    }

    public void OkClick()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
    }

    public override void BackButtonClick()
    {
        OkClick();
    }
}
