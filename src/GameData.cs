/*
 * Player progress model backed by SecurityPlayerPrefs. Per-stage records (SSD) are stored one per
 * key, as the prefix plus the stage number. Best star counts are cached in BestStars and also
 * packed into BestStartData, a string with one digit per stage starting at stage 1.
 * LoadData_PlayerPrefs fills the fields from prefs, or for a cloud upload builds the digit string
 * from stage saves. SaveData_PlayerPrefs writes the fields back, unpacks the digit string into
 * stage saves and flushes. Key names must match between these two methods and the cheat reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO.IsolatedStorage;

[Serializable]
public class GameData
{
    /// <summary>
    /// Prefix for per-stage keys; ignored by JSON so it is never overwritten from cloud data.
    /// </summary>
    [JsonFx.Json.JsonIgnore]
    string sd_key = "SSD_";
    /// <summary>
    /// One character per stage from stage 1: "320" means 3 stars on stage 1, 2 on stage 2 and 0 on
    /// stage 3.
    /// </summary>
    public string BestStartData;
    public int MyGold;
    public int MyStar;

    public int CurrentPart;
    public int CurrentStage;
    
    public int NowMissionLevel;
    
    /// <summary>
    /// Filled with exactly three entries by LoadData_PlayerPrefs; SaveData_PlayerPrefs indexes 0 to
    /// 2, so it must hold at least three.
    /// </summary>
    public List<int> MyItemCnt = new List<int>();

    public bool GamePlayFirst;

    public bool LoginChk;

    public string DisplayName;

    public bool AdsFreeChk; // 조삼모삼 광고 삭제 체크

    public int AdsFreeDisplayCnt; // 조삼모삼 광고 삭제 팝업 표시 카운트

    public int FreeRewardnowindex;

    public bool RateRecodeChk;

    public int RateRecodeIndex;

    public bool sharechk;

    public bool BeforeSuperSale;

    /// <summary>
    /// Star cache keyed by stage number, filled on demand from stage saves; kept out of JSON and
    /// rebuilt from BestStartData.
    /// </summary>
    [JsonFx.Json.JsonIgnore]
    public Dictionary<int, int> BestStars = new Dictionary<int, int>();

    public int AcvStageIndex;
    public int AcvStarIndex;
    public int AcvComboIndex;
    public int AcvScoreIndex;
    public int AcvWinningStreaksIndex;
    public int AcvWinIndex;

    public int MyBestScore;
    public int MyBestConsecutiveVictories;
    public bool isPVPTutorialCompleted;
    public bool isPVPCharacterUpdated;
    
    // 보유 캐릭터중 장착한 캐릭터 번호
    // 0 : 기본 캐릭터
    // > 0 : 획득한 캐릭터
    public int EquipCharacterIndex;

    // 보유 캐릭터 유무를 판단하기 위한 변수입니다.
    // 32비트의 각 자리수에 대해 1:소유중, 0:미소유의 속성을 갖습니다.
    // 기본 캐린터에 대해서는 별도의 처리를 합니다.
    public long CharacterInventory;

    // 승리 횟수
    public int WinCount;

    // 멀티플레이(점령전) 플레이 횟수
    public int PVPPlayCount;
    
    // 멀티플레이(점령전) 스태미너 입니다.
    public int PVPStemina;

    public bool Bg_Snd; // 사운드 셋팅값
    public bool Effect_Snd;

    public int Notification; // 푸쉬 알림

    public bool Packageitem1buychk; // 모험가의 판자
    public bool Packageitem2buychk; // 요리의 판자
    public bool Packageitem3buychk; // 대장장이의 판자
    public bool Packageitem4buychk; // 낚시꾼의 판자
    public bool Packageitem5buychk; // 농사꾼의 판자
    public bool Packageitem6buychk; // 베이커리 패키지
    public bool Packageitem7buychk; // 로그인패키지
    public bool Packageitem8buychk; // 일일구매 패키지

    // 핫타임 관련 5일 6시 7시 플레이 유무
    public int HotTimeDay; // 몇일차에 인식했는지 체크
    public bool HotTimeHour1; // 6시에 했는지 체크
    public bool HotTimeHour2; // 7시에 했는지 체크
    public bool HotTimeHour3; // 다른 시간대에 했는지 체크

    /// <summary>
    /// One flag per cover; loading recreates it with three entries, and the save and load loops
    /// index it up to the UI's cover count.
    /// </summary>
    public bool[] CashItemCover = new bool[3]; // 판자 커버 인앱이 온인지 오프인지~

    /// <summary>
    /// Reloads the bit field from prefs, replacing the in-memory value, then tests bit idx. With a
    /// stored 5 (binary 101), idx 0 and 2 are true and idx 1 is false. The shift binds tighter than
    /// &amp;.
    /// </summary>
    public bool GetHasCharacter(int idx)
    {
        CharacterInventory = SecurityPlayerPrefs.GetLong("CharacterInventory", 0);

        return (CharacterInventory >> idx & 1) != 0;
    }

    /// <summary>
    /// Works on the in-memory field without reloading, then saves right away: setting idx 3 ORs in
    /// 8, and clearing it ANDs with the complement of 8.
    /// </summary>
    public void SetHasCharacter(int idx, bool value)
    {
        if (value == true)
        {
            CharacterInventory |= 1L << idx;
        }
        else
        {
            CharacterInventory &= ~(1L << idx);
        }

        SecurityPlayerPrefs.SetLong("CharacterInventory", CharacterInventory);
    }


    /// <summary>
    /// 스테이지 데이타 Get
    /// </summary>
    /// <param name="stage"></param>
    /// <returns></returns>
    public SSD SSD_GetData(int stage)
    {
        // Stage numbers above 10000 only log an error; the access still goes ahead.
        if (stage > 10000)
        {
            Debug.LogError("GetData : 미션스테이지는 세이브데이타에 접근하지 않도록 해주세요!");
        }

        SSD data = SSD_Load(stage);

        // No save yet: a new SSD with zero score, stars and counters is returned, but not saved
        // here.
        if (data == null)
        {
            data = new SSD();
        }

        return data;
    }

    /// <summary>
    /// sd 데이타 저장
    /// </summary>
    public void SSD_Save(int stage, SSD sd)
    {
        if (stage > 10000)
        {
            Debug.LogError("Save : 미션스테이지는 세이브데이타에 접근하지 않도록 해주세요!");
        }

        // The key is the prefix plus the stage number, e.g. SSD_12 for stage 12.
        DataManager.SaveToPlayerPrefs<SSD>(sd_key + stage.ToString(), sd);
    }

    /// <summary>
    /// 로드시 null반환될 수 있음
    /// </summary>
    /// <param name="stage">스테이지 단계 인덱스</param>
    /// <returns></returns>
    public SSD SSD_Load(int stage)
    {
        if (stage > 10000)
        {
            Debug.LogError("Load : 미션스테이지는 세이브데이타에 접근하지 않도록 해주세요!");
        }

        // Returns null when nothing is stored under the key.
        return DataManager.LoadFromPlayerPrefs<SSD>(sd_key + stage.ToString());
    }


    /// <summary>
    /// Load-or-create, increment, save and return the new count; the first call for a stage with no
    /// save returns 1. The clear and fail variants below follow the same pattern.
    /// </summary>
    public int SSD_TotalPlayCnt_Plus(int stage)
    {
        SSD data = SSD_GetData(stage);
        data.TotalPlayCnt += 1;

        DataManager.SaveToPlayerPrefs<SSD>(sd_key + stage, data);

        return data.TotalPlayCnt;
    }

    public int SSD_TotalClearCnt_Plus(int stage)
    {
        SSD data = SSD_GetData(stage);
        data.TotalClearCnt += 1;

        DataManager.SaveToPlayerPrefs<SSD>(sd_key + stage, data);

        return data.TotalClearCnt;
    }

    public int SSD_TotalFailCnt_Plus(int stage)
    {
        SSD data = SSD_GetData(stage);
        data.TotalFailCnt += 1;

        DataManager.SaveToPlayerPrefs<SSD>(sd_key + stage, data);

        return data.TotalFailCnt;
    }

    /// <summary>
    /// Only the first read of a stage goes to its save; later reads come from the cache. A change
    /// written straight to the SSD is not seen here unless SetBestStarCount is also called.
    /// </summary>
    public int GetBestStarCount(int stage)
    {
        if (!BestStars.ContainsKey(stage))
        {
            BestStars.Add(stage, SSD_GetData(stage).BestStartCnt);
        }
        return BestStars[stage];
    }

    public void SetBestStarCount(int stage, int starCount, bool isGoogleLoad = false)
    {
        // Stars only ever go up for a cached stage; a stage not yet cached takes the given value
        // as is, even if its save holds more.
        if (!BestStars.ContainsKey(stage))
        {
            BestStars.Add(stage, starCount);
        }
        else if (BestStars[stage] < starCount)
        {
            BestStars[stage] = starCount;
        }

        // Cloud loads skip the rebuild so the digit string being decoded is not rewritten
        // mid-loop.
        if (!isGoogleLoad)
        {
            BestStartData = string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Covers stages 1 to CurrentStage+1 of StageItemManager: with CurrentStage 2 and stars
            // 3, 2 and 0 the result is "320". Stages missing from the cache are pulled from their
            // saves first.
            for (int i = 0; i <= StageItemManager.Instance.CurrentStage; i++)
            {
                if (!BestStars.ContainsKey(i + 1))
                {
                    BestStars.Add(i + 1, SSD_GetData(i + 1).BestStartCnt);
                }
                sb.Append(BestStars[(i + 1)].ToString());
            }
            BestStartData = sb.ToString();
            SecurityPlayerPrefs.SetString("BestStartData", BestStartData);
        }

    }

    public void SaveData_PlayerPrefs(bool isGoogleLoad = false)
    {
        // Unpacks the digit string: character '3' minus '0' gives 3. Each stage save is replaced
        // by a new SSD holding only that star count, so best score and counters in it are zeroed.
        // The cache is updated with isGoogleLoad true so the string is not rebuilt while being
        // read.
        for (int i = 1; i <= BestStartData.Length; i++)
        {
            SSD data = new SSD();
            data.BestStartCnt = BestStartData[i - 1] - '0';
            SetBestStarCount(i, data.BestStartCnt, true);
            SSD_Save(i, data);
        }

        SecurityPlayerPrefs.SetString("BestStartData", BestStartData);

        SecurityPlayerPrefs.SetInt("MyGold", MyGold);
        SecurityPlayerPrefs.SetInt("MyStar", MyStar);
        // Requires MyItemCnt to hold at least three entries.
        for (int i = 0; i < 3; i++)
        {
            SecurityPlayerPrefs.SetInt("MyItem" + i, MyItemCnt[i]);
        }

        SecurityPlayerPrefs.SetInt("CurrenPart", CurrentPart);
        SecurityPlayerPrefs.SetInt("CurrentStage", CurrentStage);

        SecurityPlayerPrefs.SetInt("nowmissionlevel", NowMissionLevel);

        SecurityPlayerPrefs.SetBool("GamePalyFirst", GamePlayFirst);

        SecurityPlayerPrefs.SetBool("Login", LoginChk);

        // An empty name leaves the stored one untouched.
        if (!string.IsNullOrEmpty(DisplayName))
        {
            SecurityPlayerPrefs.SetString("DisplayName", DisplayName);
        }

        SecurityPlayerPrefs.SetBool("addfreechk", AdsFreeChk);
        SecurityPlayerPrefs.SetInt("Addfreepopupcnt", AdsFreeDisplayCnt);

        SecurityPlayerPrefs.SetInt("FreeRewardnowindex", FreeRewardnowindex);

        SecurityPlayerPrefs.SetBool("raterecodechk", RateRecodeChk);
        SecurityPlayerPrefs.SetInt("raterecodeIndex", RateRecodeIndex);

        SecurityPlayerPrefs.SetBool("sharechk", sharechk);

        SecurityPlayerPrefs.SetBool("beforesupersale", BeforeSuperSale);

        SecurityPlayerPrefs.SetInt("AcvStageIndex", AcvStageIndex);
        SecurityPlayerPrefs.SetInt("AcvStarIndex", AcvStarIndex);
        SecurityPlayerPrefs.SetInt("AcvComboIndex", AcvComboIndex);
        SecurityPlayerPrefs.SetInt("AcvScoreIndex", AcvScoreIndex);
        SecurityPlayerPrefs.SetInt("AcvWinIndex", AcvWinIndex);
        SecurityPlayerPrefs.SetInt("AcvWinningStreaksIndex", AcvWinningStreaksIndex);

        SecurityPlayerPrefs.SetInt("GPGSmybestscore", MyBestScore);
        SecurityPlayerPrefs.SetInt("GPGSmybestconsecutivevictories", MyBestConsecutiveVictories);
        SecurityPlayerPrefs.SetBool("isPVPTutorialCompleted", isPVPTutorialCompleted);
        SecurityPlayerPrefs.SetBool("isPVPCharacterUpdated", isPVPCharacterUpdated);
        SecurityPlayerPrefs.SetInt("EquipCharacterIndex", EquipCharacterIndex);
        SecurityPlayerPrefs.SetInt("WinCount", WinCount);
        SecurityPlayerPrefs.SetInt("PVPPlayCount", PVPPlayCount);
        SecurityPlayerPrefs.SetInt("PVPStemina", PVPStemina);

        SecurityPlayerPrefs.SetLong("CharacterInventory", CharacterInventory);

        SecurityPlayerPrefs.SetBool("isBGM", Bg_Snd);
        SecurityPlayerPrefs.SetBool("isEffect", Effect_Snd);

        SecurityPlayerPrefs.SetInt("notification", Notification);

        SecurityPlayerPrefs.SetBool("Packageitem1buychk", Packageitem1buychk);
        SecurityPlayerPrefs.SetBool("Packageitem2buychk", Packageitem2buychk);
        SecurityPlayerPrefs.SetBool("Packageitem3buychk", Packageitem3buychk);
        SecurityPlayerPrefs.SetBool("Packageitem4buychk", Packageitem4buychk);
        SecurityPlayerPrefs.SetBool("Packageitem5buychk", Packageitem5buychk);
        SecurityPlayerPrefs.SetBool("Packageitem6buychk", Packageitem6buychk);
        SecurityPlayerPrefs.SetBool("Packageitem7buychk", Packageitem7buychk);
        SecurityPlayerPrefs.SetBool("Packageitem8buychk", Packageitem8buychk);

        SecurityPlayerPrefs.SetInt("HotTimeDay", HotTimeDay);
        SecurityPlayerPrefs.SetBool("HotTimeHour1", HotTimeHour1);
        SecurityPlayerPrefs.SetBool("HotTimeHour2", HotTimeHour2);
        SecurityPlayerPrefs.SetBool("HotTimeHour3", HotTimeHour3);

        // The cover count comes from the match-three UI when present, else 3; CashItemCover must
        // be at least that long.
        var CashItemCovers = UI_ThreeMatch.Instance != null ? UI_ThreeMatch.Instance.CashItemCovers.Count : 3;
        for (int i = 0; i < CashItemCovers; i++)
        {
            SecurityPlayerPrefs.SetBool($"{"ItemCovers"}{i}", CashItemCover[i]);
        }

        // Flushes all the values set above in one write.
        SecurityPlayerPrefs.Save();
    }

    /// <summary>
    /// With isGoogleSave set, BestStartData is built from the stored star counts of stages 1 to N,
    /// where N is the number of stages the world's m_DicMissionType lists. Otherwise the saved digit
    /// string is decoded into the star cache.
    /// </summary>
    public void LoadData_PlayerPrefs(bool isGoogleSave = false)
    {
        // Each digit comes from the stage's save via SSD_GetData, so a stage with no save
        // contributes 0; BestStars is left as it is in this branch.
        if (isGoogleSave) // 클라우드에 데이터 올릴때
        {
            int StageIndex = 0;
            SSD checkdata = null;
            BestStartData = string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, MissionType> item in GameManager.Instance.m_WorldData.m_DicMissionType)
            {
                StageIndex += 1;
                checkdata = SSD_GetData(StageIndex);
                sb.Append(checkdata.BestStartCnt.ToString());
            }
            BestStartData = sb.ToString();
        }
        else // 클라우드에서 데이터 받을때
        {
            BestStartData = SecurityPlayerPrefs.GetString("BestStartData", string.Empty);

            // Decoding goes through SetBestStarCount, which only raises cached values, so a star
            // count already higher in memory survives the load.
            for (int i = 1; i <= BestStartData.Length; i++)
            {
                int BestStarCnt = BestStartData[i - 1] - '0';
                SetBestStarCount(i, BestStarCnt, true);
            }
        }

        MyGold = SecurityPlayerPrefs.GetInt("MyGold", 0);
        MyStar = SecurityPlayerPrefs.GetInt("MyStar", 0);

        // Cleared first so repeated loads do not append more than three entries.
        MyItemCnt.Clear();
        for (int i = 0; i < 3; i++)
        {
            MyItemCnt.Add(SecurityPlayerPrefs.GetInt("MyItem" + i, 0));
        }

        CurrentPart = SecurityPlayerPrefs.GetInt("CurrenPart", 0);
        CurrentStage = SecurityPlayerPrefs.GetInt("CurrentStage", 0);

        NowMissionLevel = SecurityPlayerPrefs.GetInt("nowmissionlevel", 0);

        // Defaults fit a first launch with nothing stored: first play true, sounds on,
        // notifications 1, stamina at Config.stemina_initial_count, and every cover flag on.
        GamePlayFirst = SecurityPlayerPrefs.GetBool("GamePalyFirst", true);
        LoginChk = SecurityPlayerPrefs.GetBool("Login", false);

        DisplayName = SecurityPlayerPrefs.GetString("DisplayName", string.Empty);

        AdsFreeChk = SecurityPlayerPrefs.GetBool("addfreechk", false);
        AdsFreeDisplayCnt = SecurityPlayerPrefs.GetInt("Addfreepopupcnt", 0);

        FreeRewardnowindex = SecurityPlayerPrefs.GetInt("FreeRewardnowindex", 0);

        RateRecodeChk = SecurityPlayerPrefs.GetBool("raterecodechk", false);
        RateRecodeIndex = SecurityPlayerPrefs.GetInt("raterecodeIndex", 49);

        sharechk = SecurityPlayerPrefs.GetBool("sharechk", false);

        BeforeSuperSale = SecurityPlayerPrefs.GetBool("beforesupersale", false);

        AcvStageIndex = SecurityPlayerPrefs.GetInt("AcvStageIndex", 0);
        AcvStarIndex = SecurityPlayerPrefs.GetInt("AcvStarIndex", 0);
        AcvComboIndex = SecurityPlayerPrefs.GetInt("AcvComboIndex", 0);
        AcvScoreIndex = SecurityPlayerPrefs.GetInt("AcvScoreIndex", 0);
        AcvWinIndex = SecurityPlayerPrefs.GetInt("AcvWinIndex", 0);
        AcvWinningStreaksIndex = SecurityPlayerPrefs.GetInt("AcvWinningStreaksIndex", 0);

        MyBestScore = SecurityPlayerPrefs.GetInt("GPGSmybestscore", 0);
        MyBestConsecutiveVictories = SecurityPlayerPrefs.GetInt("GPGSmybestconsecutivevictories", 0);
        isPVPTutorialCompleted = SecurityPlayerPrefs.GetBool("isPVPTutorialCompleted", false);
        isPVPCharacterUpdated = SecurityPlayerPrefs.GetBool("isPVPCharacterUpdated", false);
        EquipCharacterIndex = SecurityPlayerPrefs.GetInt("EquipCharacterIndex", 0);
        WinCount = SecurityPlayerPrefs.GetInt("WinCount", 0);
        PVPPlayCount = SecurityPlayerPrefs.GetInt("PVPPlayCount", 0);
        PVPStemina = SecurityPlayerPrefs.GetInt("PVPStemina", Config.stemina_initial_count);
        CharacterInventory = SecurityPlayerPrefs.GetLong("CharacterInventory", 0);

        Bg_Snd = SecurityPlayerPrefs.GetBool("isBGM", true);
        Effect_Snd = SecurityPlayerPrefs.GetBool("isEffect", true);

        Notification = SecurityPlayerPrefs.GetInt("notification", 1);

        Packageitem1buychk = SecurityPlayerPrefs.GetBool("Packageitem1buychk", false);
        Packageitem2buychk = SecurityPlayerPrefs.GetBool("Packageitem2buychk", false);
        Packageitem3buychk = SecurityPlayerPrefs.GetBool("Packageitem3buychk", false);
        Packageitem4buychk = SecurityPlayerPrefs.GetBool("Packageitem4buychk", false);
        Packageitem5buychk = SecurityPlayerPrefs.GetBool("Packageitem5buychk", false);
        Packageitem6buychk = SecurityPlayerPrefs.GetBool("Packageitem6buychk", false);
        Packageitem7buychk = SecurityPlayerPrefs.GetBool("Packageitem7buychk", false);
        Packageitem8buychk = SecurityPlayerPrefs.GetBool("Packageitem8buychk", false);


        HotTimeDay = SecurityPlayerPrefs.GetInt("HotTimeDay", 0);
        HotTimeHour1 = SecurityPlayerPrefs.GetBool("HotTimeHour1", false);
        HotTimeHour2 = SecurityPlayerPrefs.GetBool("HotTimeHour2", false);
        HotTimeHour3 = SecurityPlayerPrefs.GetBool("HotTimeHour3", false);

        // Recreated with three entries before the loop fills it.
        CashItemCover = new bool[3];
        var CashItemCovers = UI_ThreeMatch.Instance != null ? UI_ThreeMatch.Instance.CashItemCovers.Count : 3;
        for (int i = 0; i < CashItemCovers; i++)
        {
            CashItemCover[i] = SecurityPlayerPrefs.GetBool($"{"ItemCovers"}{i}", true);
        }
    }
}
