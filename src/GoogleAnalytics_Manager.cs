using UnityEngine;

/// <summary>
/// Sends play, clear, item, ad and screen events to Google Analytics and picks the A/B group from
/// the device UUID.
/// </summary>
public class GoogleAnalytics_Manager : MonoBehaviour
{
    public static GoogleAnalytics_Manager Instance;
    public GoogleAnalyticsV4 googleAnalytics;
    private int isLogScreen;
    public ABTestType TestType;

    #region 타입
    private const string Action_CashItem = "CashItem";
    #endregion
    void Awake()
    {
        Instance = this;
        // Zero until the app has quit once; after that LogScreen drops screens that carry no
        // stage.
        isLogScreen = SecurityPlayerPrefs.GetInt("LogScreen", 0);
    }

    void Start()
    {
        SetType();
    }

    void OnApplicationQuit()
    {
        if (isLogScreen == 0)
        {
            Debug.Log("더이상 안날린다.");
            SecurityPlayerPrefs.SetInt("LogScreen", 1);
        }
    }

    /// <summary>
    /// Zero-pads the stage to five digits so categories sort in order, e.g. 7 gives "Stage_00007"
    /// and 123 gives "Stage_00123". Stages of 10000 and up are not padded, and a negative stage
    /// falls into the last branch.
    /// </summary>
    public string GetCategoryStage(int stage)
    {
        string category = "Stage_";
        if (stage >= 10000)
        {
            category = category + stage.ToString();
        }
        else if (stage >= 1000)
        {
            category = category + "0" + stage.ToString();
        }
        else if (stage >= 100)
        {
            category = category + "00" + stage.ToString();
        }
        else if (stage >= 10)
        {
            category = category + "000" + stage.ToString();
        }
        else
        {
            category = category + "0000" + stage.ToString();
        }
        return category;
    }

    #region 기능 함수

    /// <summary>
    /// Use this method to log when a specified category of event happens. Similar to app screen names, any 
    /// event that can occur multiple times must have an associated labeled. 
    /// For example, your app may have defined a category "Videos", with the associated event actions "play", "pause", and "resume". 
    /// By itself, the "Videos" category isn't specific enough to identify the unique event--rather, any analytics data you collect under this category represents the aggregate of the associated events. 
    /// If you only want to get information on how many times play events are triggered, you can ignore the other action types. In this case, with event category "Videos" and event action "Play", 
    /// you might define values like EventLabel.kingsSpeech, which identifies a movie played from your application. Using this model, you can learn what movies are the most popular for your application (EventLabel), 
    /// and what aspects of your application users are most interested in (EventAction).
    /// </summary>
    private void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        googleAnalytics.LogEvent(eventCategory, eventAction, eventLabel, value);
    }

    /// <summary>
    /// A/B 테스트 타입 결정
    /// </summary>
    public void SetType()
    {
        string uuid = Native_Brige.GetUUID();
        // Takes the char code of the last UUID character, so the group depends on that code's
        // parity, e.g. '4' (52) gives A and '5' (53) gives B. The UUID must not be empty.
        int index = uuid[uuid.Length - 1];

        if (index % 2 == 0)
        {
            this.TestType = ABTestType.A;
        }
        else
        {
            this.TestType = ABTestType.B;
        }
    }
    #endregion

    #region A/B Test

    /// <summary>
    /// 1스테이지 신규 유저다.
    /// </summary>
    public void LogEvent_NewUser(int stage, int clearcnt)
    {
        // Logged only on a first play session and only for the first clear, so each new user
        // counts once.
        if (GameManager.Instance.m_GameData.GamePlayFirst && clearcnt == 1)
        {
            this.LogEvent("NewUser", this.TestType.ToString(), this.GetCategoryStage(stage), 1);
        }
            
    }
    #endregion

    #region LoadingTime

    public void LogEvent_LoadingTime(long time)
    {
        this.LogEvent("Info", "LoadingTime", "LoadingTime", time);
    }
    #endregion

    #region Coin Info

    public void LogEvent_HaveGold(int stageIndex, int gold)
    {
        // Unlike the other stage events, this label is not zero-padded.
        this.LogEvent("Info", "UserHaveGold", "Stage_" + stageIndex, gold);
    }

    #endregion

    #region Popup SpecialPackage

    public void LogEvent_Package3DayClick(bool isChecked)
    {
        if(isChecked)
        {
            this.LogEvent("Info", "SpecialPackage1", "3DayCheck_True", 1);
        }
        else
        {
            this.LogEvent("Info", "SpecialPackage1", "3DayCheck_False", 1);
        }
    }
    #endregion

    #region Play

    public void LogEvent_Play(int stage, int playcnt)
    {
        string category = this.GetCategoryStage(stage);
        string action = "Play";
        string label = "PlayCount_" + playcnt.ToString();
        // The value is 1 for a first play and 2 for any repeat play.
        int Param = playcnt == 1 ? 1 : 2;

        this.LogEvent(category, action, label, Param);
    }
    #endregion

    #region Clear

    public void LogEvent_Clear(int stage, int clearcnt, int playcnt)
    {
        string category = this.GetCategoryStage(stage);
        string action = "Clear";
        string label = "ClearCount_" + clearcnt.ToString();
        // Clear rate as a whole percent, e.g. 3 clears in 4 plays gives 75. A playcnt of zero
        // throws DivideByZeroException.
        int Param = (clearcnt * 100 / playcnt);

        this.LogEvent(category, action, label, Param);
    }
    #endregion

    #region Fail

    public void LogEvent_Fail(int stage, int failcnt, int playcnt)
    {

        string category = this.GetCategoryStage(stage);
        string action = "Fail";
        string label = "FailCount_" + failcnt.ToString();
        // Fail rate as a whole percent, with the same zero-playcnt rule as the clear rate.
        int Param = (failcnt * 100 / playcnt);

        this.LogEvent(category, action, label, Param);

    }
    #endregion

    #region Score

    public void LogEvent_Score(int stage, int score)
    {
        string category = this.GetCategoryStage(stage);
        string action = "Score";
        string label = "StageScore";
        int Param = score;

        this.LogEvent(category, action, label, Param);

    }
    #endregion

    #region Star

    public void LogEvent_Star(int stage, int starcnt)
    {

        string category = this.GetCategoryStage(stage);
        string action = "Star";
        string label = "StarCount";
        int Param = starcnt;

        this.LogEvent(category, action, label, Param);
    }
    #endregion

    #region RemainMove

    public void LogEvent_RemainMove(int stage, int movecnt)
    {
        string category = this.GetCategoryStage(stage);
        string action = "Move";
        string label = "MoveRemain";
        int Param = movecnt;

        this.LogEvent(category, action, label, Param);
    }
    #endregion

    #region CashItem 사용빈도(Clear)

    /// <summary>
    /// 클리어 할때 다이나믹 아이템 사용
    /// </summary>
    public void LogEvent_CashItem_UseClear(int stage)
    {
        string category = this.GetCategoryStage(stage);
        string label = "CashItem_UseClear";
        this.LogEvent(category, Action_CashItem, label, 1);
    }

    /// <summary>
    /// 클리어 할떄 다이나믹 아이템 미사용
    /// </summary>
    public void LogEvent_CashItem_NotUseClear(int stage)
    {
        string category = this.GetCategoryStage(stage);
        string label = "CashItem_NotUseClear";
        this.LogEvent(category, Action_CashItem, label, 1);
    }
    #endregion

    #region CashItem Use계산
    /// <summary>
    /// 꾸웃꾸웃 소리
    /// </summary>
    public void LogEvent_CashItem_H(int stage, int usecnt)
    {
        string category = this.GetCategoryStage(stage);
        string label = "CashItem_H";
        int param = usecnt;
        this.LogEvent(category, Action_CashItem, label, param);
    }

    /// <summary>
    /// 무적
    /// </summary>
    public void LogEvent_CashItem_B(int stage, int usecnt)
    {
        string category = this.GetCategoryStage(stage);
        string label = "CashItem_B";
        int param = usecnt;
        this.LogEvent(category, Action_CashItem, label, param);
    }

    /// <summary>
    /// 횃불
    /// </summary>
    public void LogEvent_CashItem_L(int stage, int usecnt)
    {
        string category = this.GetCategoryStage(stage);
        string label = "CashItem_L";
        int param = usecnt;
        this.LogEvent(category, Action_CashItem, label, param);
    }

    /// <summary>
    /// 랜덤박스
    /// </summary>
    public void LogEvent_CashItem_RandomBox(int stage, int kind)
    {
        string category = this.GetCategoryStage(stage);
        string label = "RandomBox";
        string label_kind = "RandomBox_" + kind.ToString();
        // The action here is "RandomBox", not the CashItem action, and the box kind goes in the
        // label.
        this.LogEvent(category, label, label_kind, 1);
    }
    #endregion

    #region Continue

    public void LogEvent_Continue(int stage, int usecnt)
    {
        string category = this.GetCategoryStage(stage);
        string action = "Continue";
        string label = "CountineCount";
        int param = usecnt;
        this.LogEvent(category, action, label, param);

    }
    #endregion
    #region 광고 선택

    public void LogEvent_ADChoice(string eventName, string eventAction, int stage = -1)
    {
        // A stage of -1 gives plain "ADInfo"; otherwise the padded stage is appended, e.g.
        // "ADInfo_Stage_00012".
        string category = "ADInfo" + (stage != -1 ? "_" + this.GetCategoryStage(stage) : string.Empty);
        string action = "ChoiceEvent";
        string label = string.Format("{0}_{1}", eventName, eventAction);
        int param = 1;
        this.LogEvent(category, action, label, param);
    }

    public void LogEvent_AdLocation(string rewardADLocation, bool isFinished)
    {
        string category = "ADInfo";
        string action = "RewardLocation";
        string label = rewardADLocation;
        // The value is 1 when the rewarded ad finished and 0 when it did not.
        int param = isFinished ? 1 : 0;
        this.LogEvent(category, action, label, param);
    }

    public void LogEvent_PVP(string type, string eventValue, int param)
    {
        string category = "PVP";
        string action = eventValue;
        string label = type;
        this.LogEvent(category, action, label, param);
    }

    public void LogEvent_Share(string eventValue, int param)
    {
        string category = "Info";
        string action = "Share";
        string label = eventValue;
        this.LogEvent(category, action, label, param);
    }
    #endregion

    #region 스크린
    public void LogScreen(string log, int stage =-1)
    {
        // Screens with a stage are always sent; screens without one are sent only until the first
        // quit.
        if(isLogScreen == 1 && stage == -1)
        {
            return;
        }

        string uploadData = string.Empty;

        if(stage != -1)
        {
            uploadData = this.GetCategoryStage(stage);
        }

        this.googleAnalytics.LogScreen(log + uploadData);
    }
    #endregion
}
