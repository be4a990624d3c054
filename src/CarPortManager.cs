using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The food-truck garage: the owned trucks (saved under "myfoodtruckdata") laid out on a grid,
/// and a showcase of the best one. Truck details come from the food-truck table
/// (TableDataManager.m_Foodtruck), looked up by grade.
/// </summary>
public class CarPortManager : MonoBehaviour
{
    public static CarPortManager Instance;

    const string SaveKey = "myfoodtruckdata";

    /// <summary>
    /// Copied once per owned truck onto m_TruckGrid.
    /// </summary>
    public CarPortTruck PF_Truck;
    public UIGrid m_TruckGrid;
    public List<CarPortTruck> m_MyFoodTruckList = new List<CarPortTruck>();

    /// <summary>
    /// Showcase of the highest grade owned; hidden while no truck is owned.
    /// </summary>
    public CarPortTruck m_myBestFoodTruck;
    public UILabel m_myBestFoodTruckName;
    public GameObject SuperSaleIcon;

    myfoodtruckdata m_Data;
    int m_BestGrade = -1;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Rebuilds the garage from the saved trucks, e.g. after opening it or restoring a backup.
    /// </summary>
    public void MyFoodTruckSetting()
    {
        m_Data = DataManager.LoadFromPlayerPrefs<myfoodtruckdata>(SaveKey);
        if (m_Data == null)
        {
            m_Data = new myfoodtruckdata();
        }

        for (int i = 0; i < m_MyFoodTruckList.Count; i++)
        {
            ObjectPool.Instance.Restore(m_MyFoodTruckList[i].gameObject);
        }
        m_MyFoodTruckList.Clear();
        m_BestGrade = -1;

        for (int i = 0; i < m_Data.grades.Count; i++)
        {
            PlaceTruck(m_Data.grades[i]);
        }
        m_TruckGrid.Reposition();

        m_myBestFoodTruck.gameObject.SetActive(m_BestGrade >= 0);
        if (m_BestGrade >= 0)
        {
            MyfoodTruckNameChange();
        }
    }

    /// <summary>
    /// Gives the player a truck of that grade: saved, and placed in the garage.
    /// </summary>
    public void AddFoodTruck(int grade)
    {
        if (m_Data == null)
        {
            MyFoodTruckSetting();
        }

        m_Data.grades.Add(grade);
        DataManager.SaveToPlayerPrefs<myfoodtruckdata>(SaveKey, m_Data);

        PlaceTruck(grade);
        m_TruckGrid.Reposition();
    }

    /// <summary>
    /// The garage tutorial (FoodTruckTutorial2) drags one truck onto another, so it needs two
    /// trucks; the player gets first-grade trucks until there are two.
    /// </summary>
    public void tutorialturcksetting()
    {
        while (m_MyFoodTruckList.Count < 2)
        {
            AddFoodTruck(0);
        }
    }

    /// <summary>
    /// Shows the best truck's name, in the "grade. name" form of the truck popups.
    /// </summary>
    public void MyfoodTruckNameChange()
    {
        m_myBestFoodTruckName.text = (m_BestGrade + 1) + ". " + Singleton<TableDataManager>.Instance.GetLocalizeText(58 + m_BestGrade);
    }

    void PlaceTruck(int grade)
    {
        FoodTruckinfo info = Singleton<TableDataManager>.Instance.m_Foodtruck.Find(row => row.grade == grade);

        CarPortTruck truck = ObjectPool.Instance.GetObject<CarPortTruck>(PF_Truck.gameObject, m_TruckGrid.transform);
        truck.SetInfo(info);
        m_MyFoodTruckList.Add(truck);

        // A new best truck is shown at once; its name changes in MyfoodTruckNameChange, which
        // the random-box popup calls after the truck's change animation.
        if (grade > m_BestGrade)
        {
            m_BestGrade = grade;
            m_myBestFoodTruck.SetInfo(info);
        }
    }
}
