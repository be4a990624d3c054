/*
 * Shows a reward box that drifts across the screen during a match and, after a rewarded ad, grants
 * gold, an item or extra moves. Init runs on every enable and on ReStart after a cooldown; it
 * decides whether the box may show and rolls a start delay. Update adds frame time and calls
 * PlayRewardBox once the delay has passed in the match's Wait step while it is Playing.
 * PlayRewardBox picks a weighted reward and animates the shaft. A click opens a popup whose OK
 * button plays the ad, and RewardResult pays out on success. isPaly, Count and m_Time are shared
 * across these paths and gate Update.
 */
using DG.Tweening;
using System;
using Jewel.Net;
using UnityEngine;

public class RewardBox : MonoBehaviour
{
    [SerializeField]
    private GameObject m_RewardBoxObj;
    [SerializeField]
    private GameObject m_ShaftObj;

    [SerializeField]
    private float m_Time;

    /// <summary>
    /// Init rolls this between min and max, with max excluded, so 30 to 119 with the defaults; each
    /// show raises it by m_ExtensionDelayTiem.
    /// </summary>
    private int m_StartDelayTiem = 30;
    [SerializeField]
    private int m_StartDelayTiemMin = 30;
    [SerializeField]
    private int m_StartDelayTiemMax = 120;
    [SerializeField]
    private int m_ExtensionDelayTiem = 3;
    /// <summary>
    /// Number of shows allowed per Init; Init sets Count to this value to turn the box off.
    /// </summary>
    [SerializeField]
    private int MaxCount = 1;

    [SerializeField]
    private GameObject[] ChshItemEffects = new GameObject[3];

    public bool isPaly = false;
    [SerializeField]
    private int Count = 0;
    [SerializeField]
    private int Percentage = 7;
    private FreeBox m_CurrentReward;

    [SerializeField]
    private ParticleSystem Shine;

    [SerializeField]
    private int VisibleTime = 7;
    [SerializeField]
    private int CoolTimeMinite = 7;
    /// <summary>
    /// Starts at DateTime.MinValue, so the first ReStart never falls inside the cooldown.
    /// </summary>
    private DateTime LastShownTime;

    private Sequence m_Sequence;

    private void OnEnable()
    {
        Init();
    }

    public void ReStart()
    {
        // For example, with CoolTimeMinite 7 and a box shown at minute 0, any ReStart before
        // minute 7 returns without resetting.
        if (LastShownTime.AddMinutes(CoolTimeMinite) > DateTime.Now)
        {
            JewelLogger.LOG<RewardBox>("In CoolTime. last shown time is {0}", LastShownTime);
            return;
        }
        Init();
    }

    public void Init()
    {
        if (Jewel.Net.PVP_Manager.Instance.isPlayingPVP) return;

        bool isDisplayStage = false;
        for (int i = 0; i < Config.rewardbox_display_stage.Length; i++)
        {
            // A listed stage counts only when it is also the stage just before MatchManager's
            // current stage index.
            if (StageItemManager.Instance.TotalnowStage == Config.rewardbox_display_stage[i] && StageItemManager.Instance.TotalnowStage == MatchManager.Instance.m_StageIndex - 1)
            {
                isDisplayStage = true;
            }
        }
        // Percentage is a roll out of 100 and only applies past stage 30; otherwise, off a display
        // stage, Count is set to MaxCount, which keeps Update from ever showing the box.
        if ((Percentage > UnityEngine.Random.Range(0, 100) && MatchManager.Instance != null && MatchManager.Instance.m_StageIndex > Config.rewardbox_minimum_stage) || isDisplayStage)
        {
            Count = 0;
            m_Time = 0;
        }
        else
        {
            Count = MaxCount;
        }

        // Killing the old sequence stops a running drift from firing its OnComplete after this
        // reset.
        if (m_Sequence != null)
        {
            m_Sequence.Kill();
        }
        m_StartDelayTiem = UnityEngine.Random.Range(m_StartDelayTiemMin, m_StartDelayTiemMax);
        // Parks the shaft at the starting x of PlayRewardBox's path.
        m_ShaftObj.transform.localPosition = new Vector3(650, 0);
        isPaly = false;
        m_RewardBoxObj.SetActive(false);

        CashItemEffectdisable();
    }

    public void ChooseCurrentReward(bool isMoveChoose)
    {
        int total_rate = 0;
        m_CurrentReward = null;

        for (int i = 0; i < TableDataManager.Instance.m_FreeBoxlist.Count; i++)
        {
            if (isMoveChoose)
            {
                total_rate += TableDataManager.Instance.m_FreeBoxlist[i].rate2;
                TableDataManager.Instance.m_FreeBoxlist[i].accumulateRate2 = total_rate;
            }
            else
            {
                total_rate += TableDataManager.Instance.m_FreeBoxlist[i].rate1;
                TableDataManager.Instance.m_FreeBoxlist[i].accumulateRate1 = total_rate;
            }
        }
        // The integer Range excludes total_rate, so when the weights are positive every roll falls
        // below the last cumulative value; with all weights zero the roll is 0, no row matches,
        // and the fallback takes the last row.
        int number = UnityEngine.Random.Range(0, total_rate);
        // For example, weights 50, 30 and 20 give cumulative 50, 80 and 100; a roll of 65 fails
        // the first row and picks the second.
        for (int i = 0; i < TableDataManager.Instance.m_FreeBoxlist.Count; i++)
        {
            if (isMoveChoose)
            {
                if (number < TableDataManager.Instance.m_FreeBoxlist[i].accumulateRate2)
                {
                    m_CurrentReward = TableDataManager.Instance.m_FreeBoxlist[i];
                }
            }
            else
            {
                if (number < TableDataManager.Instance.m_FreeBoxlist[i].accumulateRate1)
                {
                    m_CurrentReward = TableDataManager.Instance.m_FreeBoxlist[i];
                }
            }
            // Returning at the first match keeps the lowest row whose cumulative value exceeds the
            // roll.
            if (m_CurrentReward != null)
            {
                return;
            }
        }
        if (m_CurrentReward == null)
        {
            m_CurrentReward = TableDataManager.Instance.m_FreeBoxlist[TableDataManager.Instance.m_FreeBoxlist.Count - 1];
        }
    }

    private void Update()
    {
        if (Jewel.Net.PVP_Manager.Instance.isPlayingPVP) return;

        // Nothing accrues while the box is on screen or once the show count is used up.
        if (isPaly || Count >= MaxCount)
        {
            return;
        }
        m_Time += Time.deltaTime;

        if (m_StartDelayTiem < m_Time)
         {
             // If the delay ends outside this step or state, m_Time keeps growing, and the box
             // appears on the first frame where both hold.
             if (MatchManager.Instance.m_StepType == StepType.Wait && MatchManager.Instance.m_MatchState == MatchState.Playing)
             {
                 PlayRewardBox(false);
             }
        
         }
    }

    public void PlayRewardBox(bool isMoveChoose)
    {
        // During PVP the box is only hidden, and Count and the timers are left as they were.
        if (PVP_Manager.Instance.isPlayingPVP)
        {
            m_RewardBoxObj.SetActive(false);
            return;
        }

        m_Time = 0;
        if (m_Sequence != null)
        {
            m_Sequence.Kill();
        }
        // Because m_Time restarts at zero, each show pushes the next one later by
        // m_ExtensionDelayTiem seconds.
        m_StartDelayTiem += m_ExtensionDelayTiem;
        m_RewardBoxObj.SetActive(true);
        Count++;
        isPaly = true;

        ChooseCurrentReward(isMoveChoose);

        // Random.value lies between 0 and 1, so the vertical offset lies between -100 and 100.
        float randomDistance = (UnityEngine.Random.value - 0.5f) * 200f;
        m_ShaftObj.transform.localPosition = new Vector3(650, randomDistance);


        randomDistance = (UnityEngine.Random.value - 0.5f) * 200f;
        Vector3 last = new Vector3(-650, randomDistance);

        // The midpoint of the start and end points, where the box pauses.
        Vector3 middle = (last + m_ShaftObj.transform.localPosition) * 0.5f;

        m_Sequence = DOTween.Sequence();

        m_Sequence.Append(m_ShaftObj.transform.DOLocalMove(middle, VisibleTime));
        // This leg is inserted at twice VisibleTime, after a first leg that lasts VisibleTime, so
        // the box rests mid-path; with 7, it moves from 0 to 7 s, rests from 7 to 14 s, moves from
        // 14 to 21 s, then hides.
        m_Sequence.Insert(VisibleTime * 2, m_ShaftObj.transform.DOLocalMove(last, VisibleTime));
        m_Sequence.OnComplete(delegate ()
        {
            m_RewardBoxObj.SetActive(false);
            isPaly = false;
        });

        // Stamp read by the cooldown check in ReStart.
        LastShownTime = DateTime.Now;
        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("RewardBox", "Shown", MatchManager.Instance.m_StageIndex);
    }

    public void OnRewardBoxClick()
    {
        // The static popup fields set here are picked up by the popup pushed below.
        Popup_Manager.INSTANCE.popup_index = (int)Popup_list.OneButton2;
        OneButtonPopup.TitleIndex = 300;
        OneButtonPopup.NoticeIndex = 301;
        OneButtonPopup.Count = this.m_CurrentReward.reward;
        OneButtonPopup.ImageName = this.m_CurrentReward.kind;
        OneButtonPopup.OKButtonAction = new Action(this.ShowAd);
        TwoButtonPopup.CloseButtonAction = new Action(this.Close);
        Popup_Manager.INSTANCE.Popup_Push();

        GoogleAnalytics_Manager.Instance.LogEvent_ADChoice("RewardBox", "Clicked", MatchManager.Instance.m_StageIndex);
        Shine.Stop();
        // The box is hidden, but its sequence keeps running, and its OnComplete later clears
        // isPaly.
        m_RewardBoxObj.SetActive(false);
        m_Time = 0f;

        return;
    }

    public void ShowAd()
    {
        ADManager.Instance.ShowAD(ADManager.ADType.Reward, "RewardBox", delegate (bool isSuccess, string msg)
        {
            if (!isSuccess)
            {
                return;
            }
            RewardResult();
        });
        // isPaly is cleared as soon as the ad is requested; the reward itself waits for a
        // successful callback.
        isPaly = false;
    }

    public void Close()
    {
        isPaly = false;
        Shine.Stop();
        m_RewardBoxObj.SetActive(false);
        m_Time = 0f;
    }


    /// <summary>
    /// Count is left untouched, so a box already shown MaxCount times stays off until Init runs.
    /// </summary>
    public void ResetTime()
    {
        if (m_Sequence != null)
        {
            m_Sequence.Kill();
        }
        m_Time = 0;
        isPaly = false;
        m_RewardBoxObj.SetActive(false);
    }

    public void RewardResult()
    {
        switch (m_CurrentReward.type)
        {
            case 0:
                Popup_Manager.INSTANCE.popup_index = (int)Popup_list.OneButton;
                OneButtonPopup.TitleIndex = 18;
                OneButtonPopup.NoticeIndex = -1;
                OneButtonPopup.Count = this.m_CurrentReward.reward;
                OneButtonPopup.ImageName = this.m_CurrentReward.kind;
                Popup_Manager.INSTANCE.Popup_Push();
                GoldSetting(m_CurrentReward.reward);
                GameManager.Instance.m_adsRewardchk = true;
                break;
            case 1:
                GameManager.Instance.m_adsRewardchk = true;
                string ItemNumber = System.Text.RegularExpressions.Regex.Replace(m_CurrentReward.kind, @"\D", "");
                // The digits in kind form a 1-based item number: a kind of "item2" gives "2" and
                // index 1, which selects the counter, its saved key and its effect.
                int ItemNum = Int32.Parse(ItemNumber) - 1;

                GameManager.Instance.m_GameData.MyItemCnt[ItemNum]++;
                ChshItemEffects[ItemNum].SetActive(true);
                SecurityPlayerPrefs.SetInt("MyItem" + ItemNum, GameManager.Instance.m_GameData.MyItemCnt[ItemNum]);

                UI_ThreeMatch.Instance.CashItemUpdate(ItemNum);
                // Invoke calls the method by name, so all item effects are hidden two seconds
                // later.
                Invoke("CashItemEffectdisable", 2.0f);
                break;
            // A type other than 0, 1 or 2 pays nothing.
            case 2:
                MissionManager.Instance.MoveAddCnt(MissionManager.MoveAddType.None, m_CurrentReward.reward);
                break;
        }
    }

    private void CashItemEffectdisable()
    {
        for (int i = 0; ChshItemEffects.Length > i; ++i)
        {
            ChshItemEffects[i].SetActive(false);
        }
    }

    public void GoldSetting(int rewardmoney)
    {
        GameManager.Instance.m_GameData.MyGold += rewardmoney;

        // Persists the new total at once under the "MyGold" key.
        SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
    }
}
