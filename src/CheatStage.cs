/*
 * Hidden cheat panel. PushCommand records Left/Right button taps and compares the whole sequence
 * against the inspector-set Command list; a match activates this object, otherwise the input is
 * cleared one second later. SubmitCheat reads the stage and time-scale fields and marks earlier
 * stages as cleared. OnClickReSet wipes progress and purchase flags, and OnClickClose pops the
 * popup. Taps, submits and resets are gated on GameManager's cheat mode flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class CheatStage : MonoBehaviour {

    [SerializeField] Transform LeftButton;
    [SerializeField] Transform RightButton;

    [SerializeField] UIInput StageInput;
    [SerializeField] UIInput TiemScaleInput;

    [SerializeField] List<CommandID> Command = new List<CommandID>();

    public enum CommandID
    { 
        Left,
        Right
    }

    /// <summary>
    /// Taps collected so far; cleared on enable and by the delayed reset.
    /// </summary>
    List<CommandID> CommandInput = new List<CommandID>();

    Coroutine myRoutine;

    void OnEnable()
    {
        CommandInput.Clear();
    }

    public bool isCanUseCheat
    {
        get
        {
            bool result = false;

            if(GameManager.Instance.isCheatModeOn)
            {
                result = true;
            }

            return result;
        }
    }

    public void PushCommand(Transform item)
    {
        if (!isCanUseCheat)
            return;

        if (item == RightButton)
        {
            CommandInput.Add(CommandID.Right);
        }
        else if (item == LeftButton)
        {
            CommandInput.Add(CommandID.Left);
        }

        // SequenceEqual needs the same length and order, so a Left,Right,Left command matches only
        // after exactly those three taps.
        if (CommandInput.SequenceEqual(Command)) // 비교해서 일치하면 풉니다.
        {
            gameObject.SetActive(true);
        }
        else
        {
            // The first tap already schedules a clear one second later, so the whole sequence has
            // to be entered within that second.
            Invoke("RunResetCommand", 1f);
        }
    }

    void RunResetCommand()
    {
        CommandInput.Clear();
    }

    public void SubmitCheat()
    {
        if (!isCanUseCheat)
            return;

        int ChangeStage = 0;
        float ChangeTimeScale = 0;
        int GiveStarCnt = 0;

        int toStage = 0;

        // A failed parse leaves ChangeStage at 0, which after the decrement below skips the stage
        // changes.
        if (!int.TryParse(StageInput.value, out ChangeStage))
        {
            Debug.LogError("[Stage]Parse Fail : SubmitCheat");
        }
        if (!float.TryParse(TiemScaleInput.value, out ChangeTimeScale))
        {
            Debug.LogError("[TimeScale]Parse Fail : SubmitCheat");
        }
        else
        {
            Time.timeScale = ChangeTimeScale;
        }

        // The entered number is reduced by one. Entering 5 gives 4, so stages 1 to 4 get 3 stars
        // and best score 9999, and CurrentStage becomes 4. Entering 1 or less changes nothing.
        ChangeStage -= 1;
        if (ChangeStage > 0)
        {
            toStage = ChangeStage;

            SecurityPlayerPrefs.SetInt("CurrentStage", toStage); // 스테이지셋팅!
            SecurityPlayerPrefs.SetInt("MyGold", 100000);

            SSD HaveData;
            for (int i = 1; i <= ChangeStage; i++)
            {
                HaveData = GameManager.Instance.m_GameData.SSD_GetData(i);
                HaveData.BestScore = 9999;
                HaveData.BestStartCnt = 3;

                // Updates the in-memory star cache as well, since GetBestStarCount reads from it
                // rather than from the save once a stage is cached.
                GameManager.Instance.m_GameData.SetBestStarCount(i, 3);

                GameManager.Instance.m_GameData.SSD_Save(i, HaveData);
                GiveStarCnt += 3;
            }
        }

    }

    public void OnClickReSet()
    {
        // Resets stages 1 to 600; Init clears best score, stars and fail count but keeps the total
        // play, clear and fail counters.
        for (int i = 0; i < 600; i++)
        {
            SSD HaveData = GameManager.Instance.m_GameData.SSD_GetData(i + 1);
            HaveData.Init();

            GameManager.Instance.m_GameData.SSD_Save(i + 1, HaveData);
        }

        SecurityPlayerPrefs.SetInt("GamePalyFirst", 1);
        SecurityPlayerPrefs.SetInt("Login", 0);

        SecurityPlayerPrefs.SetInt("CurrenPart", 0);
        SecurityPlayerPrefs.SetInt("CurrentStage", 0);

        DataManager.SaveToPlayerPrefs<myfoodtruckdata>("myfoodtruckdata", null);
        SecurityPlayerPrefs.SetInt("MyGold", 0);
        SecurityPlayerPrefs.SetInt("MyStar", 0);
        SecurityPlayerPrefs.SetInt("trucktutorialchk", 0);

        SecurityPlayerPrefs.SetInt("GPGSclearstageindex", 0);  //GPGS관련 업적들 초기화~
        SecurityPlayerPrefs.SetInt("GPGSmybesttruckindex", 0);
        SecurityPlayerPrefs.SetInt("GPGSmystarindex", 0);
        SecurityPlayerPrefs.SetInt("GPGScomboindex", 0);
        SecurityPlayerPrefs.SetInt("GPGSclearpoint", 0);

        SecurityPlayerPrefs.SetInt("addfreechk", 0);
        SecurityPlayerPrefs.SetInt("raterecodechk", 0);

        SecurityPlayerPrefs.SetLong("FreeCoinTime", 0); // 무료코인 받아가는거 초기화
        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", 0); // 무료코인 인덱스도 초기화

        SecurityPlayerPrefs.SetInt("SpecialPopchk", 0); // 상시로 나오는 스페셜 팝업 초기화

        for (int i = 0; i < GameManager.Instance.m_GameData.MyItemCnt.Count; i++)// 재화 초기화
        {
            SecurityPlayerPrefs.SetInt("MyItem" + i, 0);
        }


        //베이커리패키지 관련 초기화
        SecurityPlayerPrefs.SetInt("SpecialPopchk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem1buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem2buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem3buychk", 0);
        SecurityPlayerPrefs.SetInt("Packageitem4buychk", 0);


        SecurityPlayerPrefs.SetInt("FreeUsecnt", 0);
        SecurityPlayerPrefs.SetInt("FreeUseTruckGrade", 0);
        SecurityPlayerPrefs.SetInt("sharechk", 0);

        // Falls back to 3 covers when the match-three UI is not loaded; every cover flag is turned
        // back on.
        var CashItemCovers = UI_ThreeMatch.Instance != null ? UI_ThreeMatch.Instance.CashItemCovers.Count : 3;
        for (int i = 0; i < CashItemCovers; i++)
        {
            SecurityPlayerPrefs.SetBool($"{"ItemCovers"}{i}", true);
        }

    }

    public void OnClickClose()
    {
        Popup_Manager.INSTANCE.Popup_Pop();
    }
}
