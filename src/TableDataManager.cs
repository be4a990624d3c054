/*
 * Loads pipe-delimited text tables from Resources into public lists on a singleton, and returns
 * localized strings by index for the current language. Each Load_ method reads one TextAsset and
 * splits it into rows on '\n' and columns on '|'. It parses the columns in a fixed order into a
 * new record and appends the record to its list, stopping at the first empty row. Any exception is
 * caught and logged, and the rows added before the failure stay in the list. GetLocalizeText
 * searches what Load_LocalizingTable stored, so the text table must be loaded before text is
 * requested. Load_ADPresent builds cumulative thresholds that GetADPresent searches.
 */
using UnityEngine;
using System.Collections.Generic;

public class TableDataManager : Singleton<TableDataManager>
{

    /// <summary>
    /// The numeric values run from KO = 0 up to FR = 10. They must stay in the same order as the
    /// codes in LocalTextSetting, because that method casts an array position straight to this
    /// enum.
    /// </summary>
    public enum Language
    {
        KO = 0,
        EN,
        JA,
        ZH_TW,
        ZH_CN,
        HI,
        AR,
        RU,
        DE,
        PL,
        FR,

    }


    /// <summary>
    /// Chooses which language field GetLocalizeText returns. It is changed by LocalTextSetting and
    /// saved as its int value.
    /// </summary>
    public Language currentLanguage = Language.EN;
    public Language changeLanguage = Language.EN;

    /// <summary>
    /// Holds one entry per row of the text table. GetLocalizeText scans it by index, and if indices
    /// repeat it returns the first entry with that index.
    /// </summary>
    public List<LocalizingT> m_LocalizingData = new List<LocalizingT>();

    public List<GateWay> m_GateWay = new List<GateWay>();

    public List<GoldBoxStage> m_GoldBoxStage = new List<GoldBoxStage>();

    public List<ShopList> m_ShopList = new List<ShopList>();

    public List<DailyReward> m_DailyReward = new List<DailyReward>();

    public List<FoodTruckinfo> m_Foodtruck = new List<FoodTruckinfo>();

    public List<MissionGold> m_missiongold = new List<MissionGold>();

    public List<BuyPrice> m_buyprice = new List<BuyPrice>();

    public List<GPGSAchivement> m_achivement = new List<GPGSAchivement>();

    public List<CpInfo> m_cp = new List<CpInfo>();

    public List<FreeReward> m_FreeRewardlist = new List<FreeReward>();

    public List<Packageitem> m_packageitem = new List<Packageitem>();

    public List<CharacterData> m_characters = new List<CharacterData>();

    /// <summary>
    /// Kept in file order, with prob_index values that only grow from row to row. GetADPresent
    /// depends on both the order and the growth.
    /// </summary>
    public List<ADPresentData> m_ADPresents = new List<ADPresentData>();

    public List<FreeBox> m_FreeBoxlist = new List<FreeBox>();

    public void Load_LocalizingTable()
    {
        // Holds the position of the row being parsed, so the error log names the row that failed.
        // For example, a failure on the third row logs 2.
        int datacheck = 0;
        try
        {
            // Resources.Load gives null when the asset is missing, and 'as' keeps it null. Reading
            // Temp.text then throws, and the catch below handles it.
            TextAsset Temp = Resources.Load("Table/Text", typeof(TextAsset))as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                datacheck = i;
                // Stopping here means a trailing newline at the end of the file adds no empty
                // record. It also means every row after a blank line in the middle of the file is
                // skipped.
                if (Row[i] == string.Empty)
                    break;
                // Twelve columns are expected: the index plus eleven languages. A row with fewer
                // columns throws IndexOutOfRangeException, which ends the whole load at that row.
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                LocalizingT Tgoods = new LocalizingT(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                // A non-numeric index throws FormatException and stops the load at this row.
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.kor = Column[nCount]; nCount++;
                Tgoods.eng = Column[nCount]; nCount++;
                Tgoods.ja = Column[nCount]; nCount++;
                Tgoods.zh_TW = Column[nCount]; nCount++;
                Tgoods.zh_CN = Column[nCount]; nCount++;
                Tgoods.hi = Column[nCount]; nCount++;
                Tgoods.ar = Column[nCount]; nCount++;
                Tgoods.ru = Column[nCount]; nCount++;
                Tgoods.de = Column[nCount]; nCount++;
                Tgoods.pl = Column[nCount]; nCount++;
                Tgoods.fr = Column[nCount]; nCount++;

                // Entries are only appended and the list is never cleared. Calling this method
                // twice therefore duplicates every entry.
                m_LocalizingData.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Error :" + datacheck + "  Load_LocalizingTable");
        }
    }

  
    /// <summary>
    /// Compares the given code case-sensitively with the supported codes. For example, "ja" is at
    /// position 2, so it becomes Language.JA. A code that matches nothing leaves currentLanguage
    /// unchanged, but the value is still saved and LocalSet still runs.
    /// </summary>
    public void LocalTextSetting(string getlanguagetype)
    {
        // Same order as the Language enum, so position i here is enum value i.
        string[] languagekind = new string[] { "ko", "en" , "ja" , "zh_TW" , "zh_CN" , "hi" , "ar" , "ru", "de", "pl","fr"};

        for (int i = 0; i < languagekind.Length; i++)
        {
            if (languagekind[i].Equals(getlanguagetype))
            {
                currentLanguage = (Language)i;
                break;
            }
        }

        // Saves the language as its enum number, for example 2 for JA.
        SecurityPlayerPrefs.SetInt("CurrenLanguage", (int)(TableDataManager.Instance.currentLanguage));


        // Runs after currentLanguage is updated, so anything it reads through GetLocalizeText gets
        // the new language.
        TextLocalizer.LocalSet();
    }
  

    /// <summary>
    /// Checks with Exists first, so a missing index logs an error and returns "NULL Data" instead
    /// of dereferencing a null from Find. Otherwise Find returns the first row with that index, and
    /// the switch picks its field for currentLanguage. Each call scans the list twice.
    /// </summary>
    public string GetLocalizeText(int nIndex)
    {
        if (m_LocalizingData.Exists(r => r.index == nIndex) == false)
        {
            Debug.LogError(nIndex + " : Localizing Data NULL");
            return "NULL Data";
        }

        switch (currentLanguage)
        {
            case Language.KO: return m_LocalizingData.Find(r => r.index == nIndex).kor;
            case Language.EN: return m_LocalizingData.Find(r => r.index == nIndex).eng;
            case Language.JA: return m_LocalizingData.Find(r => r.index == nIndex).ja;
            case Language.ZH_TW: return m_LocalizingData.Find(r => r.index == nIndex).zh_TW;
            case Language.ZH_CN: return m_LocalizingData.Find(r => r.index == nIndex).zh_CN;
            case Language.HI: return m_LocalizingData.Find(r => r.index == nIndex).hi;
            case Language.AR: return m_LocalizingData.Find(r => r.index == nIndex).ar;
            case Language.RU: return m_LocalizingData.Find(r => r.index == nIndex).ru;
            case Language.DE: return m_LocalizingData.Find(r => r.index == nIndex).de;
            case Language.PL: return m_LocalizingData.Find(r => r.index == nIndex).pl;
            case Language.FR: return m_LocalizingData.Find(r => r.index == nIndex).fr;
            // Reached only when currentLanguage holds a number outside the defined enum values. In
            // that case English is returned.
            default: return m_LocalizingData.Find(r => r.index == nIndex).eng;
        }

    }

    /// <summary>
    /// Reads four integer columns per row: index, stage, needstar, theme.
    /// </summary>
    public void Load_GateWay()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/1_gateway", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                GateWay Tgoods = new GateWay(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.stage = int.Parse(Column[nCount]); nCount++;
                Tgoods.needstar = int.Parse(Column[nCount]); nCount++;
                Tgoods.theme = int.Parse(Column[nCount]); nCount++;

                m_GateWay.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_GateWay");
        }
    }


    /// <summary>
    /// Reads three integer columns per row: index, stage, gold.
    /// </summary>
    public void Load_GoldBox()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/2_goldbox", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                GoldBoxStage Tgoods = new GoldBoxStage(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.stage = int.Parse(Column[nCount]); nCount++;
                Tgoods.gold = int.Parse(Column[nCount]); nCount++;
                m_GoldBoxStage.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_GoldBox");
        }
    }

    /// <summary>
    /// Reads five columns per row. Price stays a string and the other four are parsed as integers.
    /// </summary>
    public void Load_Shop()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/5_store", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                ShopList Tgoods = new ShopList(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.saletype = int.Parse(Column[nCount]); nCount++;
                Tgoods.price = Column[nCount]; nCount++;
                Tgoods.gold = int.Parse(Column[nCount]); nCount++;
                Tgoods.salegold = int.Parse(Column[nCount]); nCount++;

                m_ShopList.Add(Tgoods);
            }
        }
        catch
        {
            Debug.LogError("Load_Shop");
        }
    }

    /// <summary>
    /// Reads four integer columns per row: index, type and two reward values.
    /// </summary>
    public void Load_DailyReward()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/4_daily_reward", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                DailyReward Tgoods = new DailyReward(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.type = int.Parse(Column[nCount]); nCount++;
                Tgoods.reward1 = int.Parse(Column[nCount]); nCount++;
                Tgoods.reward2 = int.Parse(Column[nCount]); nCount++;
                m_DailyReward.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_DailyReward");
        }
    }

    /// <summary>
    /// Reads seven integer columns per row: index, grade, openlevel, and the four bonus values.
    /// </summary>
    public void Load_FoodTruck()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/6_foodcar", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                FoodTruckinfo Tgoods = new FoodTruckinfo(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.grade = int.Parse(Column[nCount]); nCount++;
                Tgoods.openlevel = int.Parse(Column[nCount]); nCount++;
                Tgoods.moveplus = int.Parse(Column[nCount]); nCount++;
                Tgoods.scoreplus = int.Parse(Column[nCount]); nCount++;
                Tgoods.goldplus = int.Parse(Column[nCount]); nCount++;
                Tgoods.bonusplus = int.Parse(Column[nCount]); nCount++;

                m_Foodtruck.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_DailyReward");
        }
    }


    /// <summary>
    /// Reads six integer columns per row. The last three go into the item array.
    /// </summary>
    public void Load_MissionGold()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/7_mission", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                MissionGold Tgoods = new MissionGold(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.theme = int.Parse(Column[nCount]); nCount++;
                Tgoods.rewardgold = int.Parse(Column[nCount]); nCount++;
                // A new three-slot array is made for each row, so records never share item
                // storage.
                Tgoods.item = new int[3];
                Tgoods.item[0] = int.Parse(Column[nCount]); nCount++;
                Tgoods.item[1] = int.Parse(Column[nCount]); nCount++;
                Tgoods.item[2] = int.Parse(Column[nCount]); nCount++;

                m_missiongold.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_DailyReward");
        }
    }

    /// <summary>
    /// Reads four columns per row. The type column stays a string and the other three are integers.
    /// </summary>
    public void Load_BuyGold()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/8_buyprice", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                BuyPrice Tgoods = new BuyPrice(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.type = (Column[nCount]); nCount++;
                Tgoods.typeindex = int.Parse(Column[nCount]); nCount++;
                Tgoods.buyprice = int.Parse(Column[nCount]); nCount++;

                m_buyprice.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_BuyGold error");
        }
    }

    /// <summary>
    /// Reads four integer columns per row. The third column is cast to AchievementType.
    /// </summary>
    public void Load_Achivement()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/9_gpgs", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                GPGSAchivement Tgoods = new GPGSAchivement(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.point = int.Parse(Column[nCount]); nCount++;
                // Casting an int to an enum does not check the range, so numbers with no defined
                // AchievementType member are stored as they are.
                Tgoods.type = (AchievementType)(int.Parse(Column[nCount])); nCount++;
                Tgoods.value = int.Parse(Column[nCount]); nCount++;

                m_achivement.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_Achivement error");
        }
    }


    /// <summary>
    /// Reads two columns per row: num stays a string and value is an integer.
    /// </summary>
    public void Load_Cp()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/10_cp", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                CpInfo Tgoods = new CpInfo(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.num = (Column[nCount]); nCount++;
                Tgoods.value = int.Parse(Column[nCount]); nCount++;

                m_cp.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_cp error");
        }
    }


    /// <summary>
    /// Reads five integer columns per row: index, cooltime, type, kind, reward.
    /// </summary>
    public void Load_FreeCoinReward()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/11_freecoin", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                FreeReward Tgoods = new FreeReward(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.cooltime = int.Parse(Column[nCount]); nCount++;
                Tgoods.type = int.Parse(Column[nCount]); nCount++;
                Tgoods.kind = int.Parse(Column[nCount]); nCount++;
                Tgoods.reward = int.Parse(Column[nCount]); nCount++;


                m_FreeRewardlist.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_cp error");
        }
    }

    /// <summary>
    /// Reads four columns per row. The two counts are integers and price stays a string.
    /// </summary>
    public void Load_PackageItem()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/12_specialitem", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                Packageitem Tgoods = new Packageitem(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.itemcnt = int.Parse(Column[nCount]); nCount++;
                Tgoods.glodcnt = int.Parse(Column[nCount]); nCount++;
                Tgoods.price = (Column[nCount]); nCount++;

                m_packageitem.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_cp error");
        }
    }

    /// <summary>
    /// Maps the grade letters S, A, B, C and D to their Config amounts. The match is
    /// case-sensitive, and any other string, including lower case or extra spaces, returns 0.
    /// </summary>
    public static float GetCharacterGradeAmount(string grade)
    {
        switch(grade)
        {
            case "S":
                return Config.character_grade_s;
            case "A":
                return Config.character_grade_a;
            case "B":
                return Config.character_grade_b;
            case "C":
                return Config.character_grade_c;
            case "D":
                return Config.character_grade_d;
        }

        return 0;
    }


    /// <summary>
    /// Reads eight columns per row. The three grades are kept as letters, and their numeric amounts
    /// are filled in after all the columns are parsed.
    /// </summary>
    public void Load_Character()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/13_Character", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                CharacterData Tgoods = new CharacterData(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                // The postfix increment reads the current column and then advances, matching the
                // separate nCount++ used by the other loaders.
                Tgoods.index = int.Parse(Column[nCount++]);
                Tgoods.name_text_index = int.Parse(Column[nCount++]);
                Tgoods.offensive_grade = (Column[nCount++]);
                Tgoods.defensive_grade = (Column[nCount++]);
                Tgoods.subsidiary_grade = (Column[nCount++]);
                Tgoods.require_stage = int.Parse(Column[nCount++]);
                // The buy type is cast from its integer column without checking that
                // CharacterBuyType defines that value.
                Tgoods.buy_type = (CharacterBuyType)int.Parse(Column[nCount++]);
                Tgoods.buy_price = int.Parse(Column[nCount++]);

                // For example, an offensive grade of "S" gives Config.character_grade_s, and an
                // unrecognized grade gives 0.
                Tgoods.offensive_amount = GetCharacterGradeAmount(Tgoods.offensive_grade) ;
                Tgoods.defensive_amount = GetCharacterGradeAmount(Tgoods.defensive_grade) ;
                Tgoods.subsidiary_amount = GetCharacterGradeAmount(Tgoods.subsidiary_grade) ;

                m_characters.Add(Tgoods);

            }
        }
        catch(System.Exception E)
        {
            // Unlike most loaders, this one logs the exception itself, including its type and
            // message.
            Debug.LogError("Load_Character error : " + E);
        }
    }

    /// <summary>
    /// Returns the first entry whose cumulative prob_index is greater than the argument. For
    /// example, with probs 50, 30 and 20 the thresholds are 50, 80 and 100. Values 0 to 49 give the
    /// first entry, 50 to 79 the second, and 80 to 99 the third. A value of 100 or more logs an
    /// error and returns null.
    /// </summary>
    public ADPresentData GetADPresent(int prob_index)
    {
        // This linear scan depends on prob_index only growing, which Load_ADPresent sets up. If
        // every prob is positive, any value below total_prob finds an entry.
        for (int i = 0; i < m_ADPresents.Count; ++i)
        {
            if (m_ADPresents[i].prob_index > prob_index)
                return m_ADPresents[i];
        }
        Debug.LogError("Index Not Hit");
        return null;
    }

    public void Load_ADPresent()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/14_adbonus", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            // Running sum of the prob column over the rows read so far.
            int total_prob = 0;

            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                ADPresentData Tgoods = new ADPresentData(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount++]);
                Tgoods.item_type = (ItemType)int.Parse(Column[nCount++]);
                Tgoods.decs = (Column[nCount++]);
                Tgoods.prob = int.Parse(Column[nCount++]);

                // Each entry's threshold includes its own prob. For example, with a running total
                // of 50 and prob 30, the threshold becomes 80.
                Tgoods.prob_index = total_prob + Tgoods.prob;
                total_prob = Tgoods.prob_index;

                m_ADPresents.Add(Tgoods);
            }

            // Assigned only after every row parses. If parsing fails, the static keeps its earlier
            // value, even though some entries may already be in the list.
            ADPresentData.total_prob = total_prob;
        }
        catch (System.Exception E)
        {
            Debug.LogError("Load_Character error : " + E);
        }
    }


    /// <summary>
    /// Reads six columns per row. The kind column stays a string and the other five are integers.
    /// </summary>
    public void Load_FreeBoxReward()
    {
        try
        {
            TextAsset Temp = Resources.Load("Table/15_freeBox", typeof(TextAsset)) as TextAsset;
            string[] Row = Temp.text.Split('\n');
            for (int i = 0; i < Row.Length; i++)
            {
                if (Row[i] == string.Empty)
                    break;
                string[] Column = Row[i].Split('|'); //한줄을 |으로 갈라 컬럼에 넣습니다.
                FreeBox Tgoods = new FreeBox(); //한줄의 데이터가 Tgoods 안에 들어갑니다.
                int nCount = 0;
                Tgoods.index = int.Parse(Column[nCount]); nCount++;
                Tgoods.type = int.Parse(Column[nCount]); nCount++;
                Tgoods.kind = (Column[nCount]); nCount++;
                Tgoods.reward = int.Parse(Column[nCount]); nCount++;
                Tgoods.rate1 = int.Parse(Column[nCount]); nCount++;
                Tgoods.rate2 = int.Parse(Column[nCount]); nCount++;


                m_FreeBoxlist.Add(Tgoods);

            }
        }
        catch
        {
            Debug.LogError("Load_cp error");
        }
    }
}
