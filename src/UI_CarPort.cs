using UnityEngine;

/// <summary>
/// UI root of the food-truck garage (GAMESTATE.CarPort).
/// </summary>
public class UI_CarPort : UI_Base
{
    public static UI_CarPort Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Lays out the owned trucks each time the garage opens.
    /// </summary>
    public override void StartUI()
    {
        CarPortManager.Instance.MyFoodTruckSetting();
    }

    /// <summary>
    /// Nothing to undo: the trucks are laid out again on the next StartUI.
    /// </summary>
    public override void EndUI()
    {
    }

    public void MoveToWorldMap()
    {
        GameManager.Instance.SetGameState(GAMESTATE.WorldMap);
    }
}
