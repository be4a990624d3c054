using UnityEngine;
using System.Collections;

/// <summary>
/// Drives table loading from the scene and fills the progress bar. Loading does not start until
/// Init is called.
/// </summary>
public class TableLoadManager : MonoBehaviour {

    public static TableLoadManager instans = null;

    private int m_Process = 0;

    public UISprite Progress_bar;
    public UILabel lb_Version;
    public UILabel lb_LoginState;
    public GameObject GRB_ALL;

    private bool isStateEnd = false;
    private bool isCheckEnd = false;

    private float Delaytime = 0f;

    private int m_MaxProcess = 4;


    void Awake()
    {
        instans = this;
        Progress_bar.fillAmount = 0;
    }
    public void Init()
    {
        StartCoroutine(Process());
    }
    

    void Start()
    {

    }



    /// <summary>
    /// Localized text is loaded before the other tables.
    /// </summary>
    IEnumerator Process()
    {
      

        TableDataManager.Instance.Load_LocalizingTable();

       

        yield return StartCoroutine(TableDataLoad());

    }


    private void CheckState()
    {
        isStateEnd = true;
    }

    private void CheckVersion()
    {

    }
    /// <summary>
    /// All loads run synchronously within one frame, so the bar never redraws between steps. Four
    /// steps advance it, as many as m_MaxProcess, so it ends full.
    /// </summary>
    IEnumerator TableDataLoad()
    {
        TableDataManager.Instance.Load_GateWay();
        TableLoadPlus();
        TableDataManager.Instance.Load_GoldBox();
        TableLoadPlus();
        TableDataManager.Instance.Load_Shop();
        TableLoadPlus();
        TableDataManager.Instance.Load_DailyReward();
        TableLoadPlus();
        TableDataManager.Instance.Load_FoodTruck();
        TableDataManager.Instance.Load_MissionGold();
        TableDataManager.Instance.Load_BuyGold();
        TableDataManager.Instance.Load_Achivement();
        TableDataManager.Instance.Load_Character();
        TableDataManager.Instance.Load_ADPresent();
        TableDataManager.Instance.Load_FreeBoxReward();

        yield return null;
    }

    /// <summary>
    /// Each call adds a quarter of the bar when m_MaxProcess is 4. Float division is needed here,
    /// because integer division would give 0 until the last step.
    /// </summary>
    public void TableLoadPlus()
    {
        m_Process++;
        Progress_bar.fillAmount = m_Process / (float)m_MaxProcess;
    }
}
