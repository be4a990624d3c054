/*
 * Tracks deadlines stored as DateTime tick counts. Four day-based deadlines are saved as date text
 * in PlayerPrefs and checked against the current time on request. Six countdown deadlines are
 * loaded from SecurityPlayerPrefs by Init, which sets a flag for each one and starts Co_TimeCheck.
 * Every second the coroutine passes each active deadline to RefreshTimer, which formats the
 * remaining time and, once the deadline has passed, runs that type's expiry step. The types are 0
 * super sale, 1 mission, 2 package, 3 free coin, 4 stamina and 5 ad stamina.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeManager : Singleton<TimeManager>
{
    public bool timemanagerInitchk;

    /// <summary>
    /// One day in seconds. SetSaleTimer uses it once for types 0 and 1 and three times for type 2.
    /// </summary>
    const float duringtime = 86400;
    /// <summary>
    /// Each of these holds a deadline in ticks; 0 stands for no deadline.
    /// </summary>
    public long m_supersaleremaintime;
    public long m_missionremaintime;
    public long m_freecointime;
    public long m_adsSteminatime;
    public long m_packageremainTime;
    public long m_steminaRemainTime;
    public bool supersaletimechk;
    public bool missiontimechk;
    public bool isFreeCoinCoolTime;
    public bool adsSteminaCheck;

    /// <summary>
    /// This flag works the other way from the rest: true means no package countdown is running.
    /// </summary>
    public bool packagetimechk;
    public bool steminaTimeCheck;
    public string strTime;
    public UILabel worldmapsaletime;
    public UILabel shopsaletiem;

    /// <summary>
    /// Listeners receive the formatted remaining time each second, or null on the second the
    /// deadline expires.
    /// </summary>
    public event Action<string> AdsSteminaTimeDisplay;
    public event Action<string> SteminaTimeDisPlay;
    public static Action<string> FreeCoinTimeDisplay;

    /// <summary>
    /// Returns true when no date is saved, when the saved text does not parse, or when the saved
    /// time has passed. It returns false only while the saved time is still ahead.
    /// </summary>
    public bool AddFreeCheck()
    {
        System.DateTime AddFreewtime;
        AddFreewtime = new DateTime();
        string reloadstr = PlayerPrefs.GetString("AddFreeDate", "");
        if (!DateTime.TryParse(reloadstr, out AddFreewtime))
        {
            return true;
        }

        if (AddFreewtime < DateTime.Now)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Saves a deadline one day from now as text, which AddFreeCheck parses back.
    /// </summary>
    public void AddFreeSetting()
    {
        System.DateTime AddFreedatetime = new System.DateTime();
        AddFreedatetime = DateTime.Now.AddDays(1);
        PlayerPrefs.SetString("AddFreeDate", AddFreedatetime.ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the same rule as AddFreeCheck, applied to the super-sale day date.
    /// </summary>
    public bool SuperSaleDayChk()
    {
        System.DateTime superSaleDaytime;
        superSaleDaytime = new DateTime();
        string reloadstr = PlayerPrefs.GetString("SuperSaleDay", "");

        if (!DateTime.TryParse(reloadstr, out superSaleDaytime))
        {
            return true;
        }

        if (superSaleDaytime < DateTime.Now)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the next super-sale day five days from now.
    /// </summary>
    public void SuperSaleDaySetting()
    {
        System.DateTime supersaleDatetime = new System.DateTime();
        supersaleDatetime = DateTime.Now.AddDays(5);
        PlayerPrefs.SetString("SuperSaleDay", supersaleDatetime.ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    //Mission
    public bool MissionDayChk()
    {
        System.DateTime missionDaytime;
        missionDaytime = new DateTime();
        string reloadstr = PlayerPrefs.GetString("MissionDay", "");
        if (!DateTime.TryParse(reloadstr, out missionDaytime))
        {
            return true;
        }


        if (missionDaytime < DateTime.Now)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sets the next mission date three days from now.
    /// </summary>
    public void MissionDaySetting()
    {
        System.DateTime missionsaleDatetime = new System.DateTime();
        missionsaleDatetime = DateTime.Now.AddDays(3);
        PlayerPrefs.SetString("MissionDay", missionsaleDatetime.ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the same rule as AddFreeCheck, applied to the daily reward date.
    /// </summary>
    public bool DailyCheck()
    {
        System.DateTime DailyRewardtime;
        DailyRewardtime = new DateTime();
        string reloadstr = PlayerPrefs.GetString("dailyRewardDate", "");

        if (!DateTime.TryParse(reloadstr, out DailyRewardtime))
        {
            return true;
        }

        if (DailyRewardtime < DateTime.Now)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void DailySetting()
    {
        System.DateTime DailyRewardtime = new System.DateTime();
        DailyRewardtime = DateTime.Now.AddDays(1);
        PlayerPrefs.SetString("dailyRewardDate", DailyRewardtime.ToString("yyyy/MM/dd HH:mm:ss"));
        PlayerPrefs.Save();
    }

    public void Init()
    {
        timemanagerInitchk = true;

        m_supersaleremaintime = SecurityPlayerPrefs.GetLong("SuperSaleTime", 0);
        m_missionremaintime = SecurityPlayerPrefs.GetLong("MissionTime", 0);
        m_freecointime = SecurityPlayerPrefs.GetLong("FreeCoinTime", 0);
        m_adsSteminatime = SecurityPlayerPrefs.GetLong("adsSteminaTime", 0);
        m_packageremainTime = SecurityPlayerPrefs.GetLong("PackageTime", 0);
        // A missing stamina deadline reads as the current time, so it has already passed by the
        // first tick. When stamina is below the maximum, the refill step then runs at once.
        m_steminaRemainTime = SecurityPlayerPrefs.GetLong("SteminaTime", DateTime.Now.Ticks);



        missiontimechk = false;
        isFreeCoinCoolTime = false;
        adsSteminaCheck = false;
        packagetimechk = true;
        steminaTimeCheck = GameManager.Instance.m_GameData.PVPStemina < Config.stemina_maximum_capacity;

        // The super-sale day's sale is on while its saved time runs (the hot-time hours also turn
        // it on); a time already past is not counted down.
        if (HasRemainCoolTime(m_supersaleremaintime))
        {
            supersaletimechk = true;
        }
        else
        {
            m_supersaleremaintime = 0;
        }
        if (HasRemainCoolTime(m_missionremaintime))
        {
            missiontimechk = true;
        }
        // The free-coin countdown runs only while its deadline is ahead and a reward ad is ready.
        // Otherwise its expiry step never runs from the coroutine.
        if(HasRemainCoolTime(m_freecointime)&& ADManager.Instance.isADReady(ADManager.ADType.Reward))
        {
            isFreeCoinCoolTime = true;
        }
        if (HasRemainCoolTime(m_adsSteminatime)&& ADManager.Instance.isADReady(ADManager.ADType.Reward))
        {
            adsSteminaCheck = true;
        }
        if (HasRemainCoolTime(m_packageremainTime))
        {
            packagetimechk = false;
        }
        if(HasRemainCoolTime(m_steminaRemainTime))
        {
            steminaTimeCheck = true;
        }

        StartCoroutine(Co_TimeCheck());
    }

    /// <summary>
    /// Loops once per second for as long as this component lives. The super sale is checked by its
    /// stored tick rather than by its flag, so a tick cleared to 0 stops its display.
    /// </summary>
    public IEnumerator Co_TimeCheck()
    {
        while (true)
        {
            if (m_supersaleremaintime > 0)
            {
                WorldMapUI.instance.saletimedisplay(RefreshTimer(m_supersaleremaintime, 0));
            }
            if (missiontimechk)
            {
                RefreshTimer(m_missionremaintime, 1);
                WorldMapUI.instance.missiontimedisplay(RefreshTimer(m_missionremaintime, 1));
            
            }
            if (isFreeCoinCoolTime)
            {
                if (FreeCoinTimeDisplay != null)
                {
                    FreeCoinTimeDisplay(RefreshTimer(m_freecointime, 3));
                }
                WorldMapUI.instance.freecointimedisplay(RefreshTimer(m_freecointime, 3));
                Popup_Manager.INSTANCE.popup_list[(int)Popup_list.ShopPop].GetComponent<ShopPop>().freecointimedisplay(RefreshTimer(m_freecointime, 3));
            }
            if(adsSteminaCheck)
            {
                if (AdsSteminaTimeDisplay != null)
                {
                    AdsSteminaTimeDisplay(RefreshTimer(m_adsSteminatime,5));
                }
                else
                {
                    // RefreshTimer is still called with no listener so that the expiry step runs.
                    RefreshTimer(m_adsSteminatime, 5);
                }
            }

            if (!packagetimechk)
            {
                // The package timer has no display; it is refreshed only so that its expiry step
                // resets packagetimechk.
                RefreshTimer(m_packageremainTime, 2);

            }
            if (steminaTimeCheck)
            {
                if (SteminaTimeDisPlay != null)
                {
                    SteminaTimeDisPlay(RefreshTimer(m_steminaRemainTime, 4));
                }
                else
                {
                    RefreshTimer(m_steminaRemainTime, 4);
                }

            }


            yield return new WaitForSeconds(1.0f);

        }

    }

    /// <summary>
    /// Types 0 and 1 only change the stored values, which the fields pick up at the next Init. Type
    /// 2 also sets the field and starts the package countdown straight away. Other types just save.
    /// </summary>
    public void SetSaleTimer(int type)
    {
        long remaintick;

        remaintick = DateTime.Now.AddSeconds(duringtime).Ticks;
        switch (type)
        {
            case 0:
                SecurityPlayerPrefs.SetLong("SuperSaleTime", remaintick);
                break;
            case 1:
                SecurityPlayerPrefs.SetLong("MissionTime", remaintick);
                break;
            case 2:
                m_packageremainTime = DateTime.Now.AddSeconds(duringtime * 3).Ticks;
                SecurityPlayerPrefs.SetLong("PackageTime", m_packageremainTime);
                packagetimechk = false;
                break;
        }

        SecurityPlayerPrefs.Save();
    }


    /// <summary>
    /// Returns "HH:MM:SS" or "MM:SS". Once the deadline has passed, it runs the expiry step for the
    /// type and returns null.
    /// </summary>
    public string RefreshTimer(long time, int type)
    {
        string strTime;

        // After the deadline the span is negative; its text is built anyway and replaced by null
        // below.
        var timespan = new TimeSpan(time - DateTime.Now.Ticks);
        strTime = MakeTimeFromSecond((int)timespan.TotalSeconds);


        if (!HasRemainCoolTime(time))
        {
            switch (type)
            {
                case 0:
                    supersaletimechk = false;
                    m_supersaleremaintime = 0;
                    WorldMapUI.instance.supersaleicon.gameObject.SetActive(false);
                    SecurityPlayerPrefs.SetLong("SuperSaleTime", 0);
                    break;
                case 1:
                    missiontimechk = false;
                    WorldMapUI.instance.missionicon.gameObject.SetActive(false);
                    SecurityPlayerPrefs.SetLong("MissionTime", 0);
                    SecurityPlayerPrefs.SetInt("nowmissionlevel", 0);
                    break;
                case 2:
                    packagetimechk = true;
                    SecurityPlayerPrefs.SetLong("PackageTime", 0);
                    break;
                case 3:
                    Debug.Log("광고 쿨타임 종료 freecoinchk 111111:::::::::::::::::::::::::");
                    // The free-coin expiry runs only while the free-coin countdown is on.
                    // FreeCoinDisplay, when set, replaces the direct world-map and shop updates.
                    if (isFreeCoinCoolTime)
                    {
                        Debug.Log("광고 쿨타임 종료 freecoinchk 22222222222:::::::::::::::::::::::::");
                        if (ADManager.Instance.isADReady(ADManager.ADType.Reward))
                        {
                            if (FreeCoinDisplay != null)
                            {
                                FreeCoinDisplay();
                            }
                            else
                            {
                                WorldMapUI.instance.freecoindisplay();
                                Popup_Manager.INSTANCE.popup_list[(int)Popup_list.ShopPop].GetComponent<ShopPop>().freecoindisplay();
                            }
                        }
                        
                        isFreeCoinCoolTime = false;
                        m_freecointime = 0;
                        SecurityPlayerPrefs.SetLong("FreeCoinTime", 0);
                        GameManager.Instance.m_GameData.FreeRewardnowindex++;
                        // The reward index wraps around: with five entries in the list, index 4
                        // advances to 5 and is reset to 0.
                        if (GameManager.Instance.m_GameData.FreeRewardnowindex >= Singleton<TableDataManager>.Instance.m_FreeRewardlist.Count)
                        {
                            GameManager.Instance.m_GameData.FreeRewardnowindex = 0;
                        }
                        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", GameManager.Instance.m_GameData.FreeRewardnowindex);

                    }
                    break;
                case 4:
                    if (steminaTimeCheck)
                    {
                        if (GameManager.Instance.m_GameData.PVPStemina < Config.stemina_maximum_capacity)
                        {
                            var timeSpan = new TimeSpan(m_steminaRemainTime - DateTime.Now.Ticks);
                            // One point for the deadline and one for each whole 300 s since: the
                            // integer division rounds down, so 700 s past it gives 1 + 2.
                            int timegap = Mathf.CeilToInt(Mathf.Abs((int)timeSpan.TotalSeconds) / Config.stemina_refill_tick) + 1;
                            // The gain is capped so stamina never goes above the maximum capacity.
                            GameManager.Instance.m_GameData.PVPStemina = Mathf.Min(GameManager.Instance.m_GameData.PVPStemina + timegap, Config.stemina_maximum_capacity);
                            SecurityPlayerPrefs.SetInt("PVPStemina", GameManager.Instance.m_GameData.PVPStemina);
                        }

                        if (GameManager.Instance.m_GameData.PVPStemina == Config.stemina_maximum_capacity)
                        {
                            steminaTimeCheck = false;
                        }

                        // Each refill sets a new deadline one full refill tick from now.
                        long steminaRemainTick = DateTime.Now.AddSeconds(Config.stemina_refill_tick).Ticks;
                        m_steminaRemainTime = steminaRemainTick;
                        SecurityPlayerPrefs.SetLong("SteminaTime", m_steminaRemainTime);
                        if (WorldMapUI.instance)
                        {
                            WorldMapUI.instance.SteminaReFresh();
                        }
                    }
                    break;
                case 5 :
                    if(adsSteminaCheck)
                    {
                        if(ADManager.Instance.isADReady(ADManager.ADType.Reward))
                        {
                        }

                        adsSteminaCheck = false;
                        m_adsSteminatime = 0;
                        SecurityPlayerPrefs.SetLong("adsSteminaTime", 0);

                        
                    }
                    break;
            }
            // Null tells callers that the deadline has expired and this call ran its expiry step.
            strTime=null;
        }

        return strTime;
    }

    /// <summary>
    /// When this hook is set, it replaces the direct world-map and shop calls at free-coin expiry.
    /// </summary>
    public static Action FreeCoinDisplay = null;
    /// <summary>
    /// Returns true only when the deadline is strictly after now, so a stored 0 always counts as
    /// expired.
    /// </summary>
    bool HasRemainCoolTime(long availableTick)
    {
        if (availableTick - DateTime.Now.Ticks > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 3725 s gives 62 min and 5 s, then 1 hour and 2 min, so the result is "01:02:05". 125 s has
    /// no hours and gives "02:05". A negative value keeps its sign, so -5 gives "00:-05".
    /// </summary>
    public string MakeTimeFromSecond(int Now)
    {
        int sec = Now;
        int min = sec / 60;
        sec = sec % 60;
        int hour = min / 60;
        if (hour > 0)
        {
            min = min % 60;
            return hour.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00");
        }
        else
        {
            return min.ToString("00") + ":" + sec.ToString("00");
        }
    }
}
