/*
 * Loads and saves stage, world, mystery and tree data as JSON through JsonFx. The data comes from
 * Unity Resources text assets, from files under Assets/Data/Stage/<set letter>/ and from
 * SecurityPlayerPrefs. Each load path except Deserialize reads text and, for the Stage type alone,
 * runs UnContraction before JsonReader. SaveToFile and SaveToPlayerPrefs run Contraction on Stage
 * text after JsonWriter. Contraction shrinks the text in fixed steps: enum names become index
 * codes, field names become short keys, tab runs and line breaks become marker characters, and two
 * fixed panel objects become one-character sentinels. The set number picks a folder letter for
 * saved files, while resource paths never include it.
 */
using JsonFx.Json;
using System;
using UnityEngine;

public static class DataManager
{
    /// <summary>
    /// Relative folder that every saved path starts from; relative paths resolve against the
    /// process working directory.
    /// </summary>
    private static string Path_Stage = "Assets/Data/Stage/";

    /* Stage */

    /// <summary>
    /// In the Unity editor a stage that the stage editor saved for the set is read as saved;
    /// otherwise the stage that ships in Resources.
    /// </summary>
    public static Stage LoadStage(int stage, int set = 0)
    {
        string saved = SavedStagePath(stage, set);
        // The editor check comes first, so a build never looks for the file and only ever sees the
        // resource copy.
        if (Application.isEditor && System.IO.File.Exists(saved))
            return LoadFromFile<Stage>(saved);
        // The resource path has no set letter, so every set falls back to the same stage asset; a
        // missing asset gives null from LoadFromResource.
        Stage data = LoadFromResource<Stage>("Data/Stage/" + stage);
        return data;
    }

    public static void SaveStage(int stage, Stage csd, int set = 0)
    {
		// Goes through SaveToFile, which contracts Stage text, so the file holds the compact form
		// that LoadFromFile expands again.
		SaveToFile(SavedStagePath(stage, set), csd);
	}

    /// <summary>
    /// The stage editor's file of a stage: set 0 maps to folder "A/", 1 to "B/", and so on (65 is
    /// 'A'); LoadStage reads a stage saved there in the editor.
    /// </summary>
    static string SavedStagePath(int stage, int set)
    {
        // Example: set 1, stage 12 gives "Assets/Data/Stage/B/12.txt"; set 25 gives 'Z', and
        // larger sets run into the characters after it.
        return Path_Stage + (char)(set + 65) + "/" + stage + ".txt";
    }

	/// <summary>
	/// Changes one stage entry of the set "A" world file and writes it back; the first call starts
	/// from the resource copy, and later calls keep the entries saved before.
	/// </summary>
	public static void SaveGame_Mission(int stage, MissionType type)
    {
        string saved = SavedWorldPath(0);
        // Reading the saved file first makes each call add to earlier changes. Unlike LoadStage,
        // this File.Exists check also runs outside the editor.
        WorldData save = System.IO.File.Exists(saved) ? LoadFromFile<WorldData>(saved) : DataManager.LoadWorld();

        // The entry is keyed by the stage number as text, so stage 7 writes key "7".
        save.m_DicMissionType[stage.ToString()] = type;
		
		// SaveGame uses its default set 0, the same path read above, so the next call finds this
		// file.
		SaveGame(save);
	}

    /* Common */

    public static WorldData LoadWorld(int set = 0)
    {
        // The set argument is not used; every set reads the one WorldData resource.
        WorldData data = LoadFromResource<WorldData>("Data/Stage/World/WorldData");
        return data;
    }

    public static void SaveGame(WorldData cgd, int set = 0)
    {
        // WorldData is not Stage, so SaveToFile writes the serializer's text without contraction.
        DataManager.SaveToFile(SavedWorldPath(set), cgd);
    }

    /// <summary>The world file the set's stages are saved to, read back by SaveGame_Mission.</summary>
    static string SavedWorldPath(int set)
    {
        return Path_Stage + (char)(set + 65) + "/World/WorldData.txt";
    }

    public static MysteryData LoadMysteryData(int set = 0)
    {
        // As with LoadWorld, set is ignored here, and this never reads the file that
        // SaveMysteryData writes.
        MysteryData data = LoadFromResource<MysteryData>("Data/Stage/Item/MysteryData");
        return data;
    }

    public static void SaveMysteryData(MysteryData info, int set = 0)
    {
        // Set 0 gives "A/", so the file is Assets/Data/Stage/A/Item/MysteryData.txt.
        string bundle = (char)(set + 65) + "/";
        DataManager.SaveToFile(Path_Stage + bundle + "Item/MysteryData.txt", info);
    }

    public static S_TreeData LoadSTreeData(int set = 0)
    {
        S_TreeData data = null;

        // LoadFromResource returns null without throwing when the asset is missing, so this catch
        // only sees exceptions from deserialization; in both cases the caller gets null.
        try {
            data = LoadFromResource<S_TreeData>("Data/Stage/Item/S_TreeData");
        }
        catch {
            Debug.LogError("S_TreeData.txt 파일이 존재하지 않습니다.");
        }

        return data;
    }

    public static void SaveSTreeData(S_TreeData info, int set = 0)
    {
        string bundle = (char)(set + 65) + "/";
        // Same folder scheme as SaveMysteryData: set 0 writes
        // Assets/Data/Stage/A/Item/S_TreeData.txt.
        DataManager.SaveToFile(Path_Stage + bundle + "Item/S_TreeData.txt", info);
    }

    public static T LoadFromResource<T>(string path)
    {
        // The as-cast gives null both for a missing asset and for an asset that is not a
        // TextAsset; either way the method returns default(T), which is null for reference types.
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        T t = default(T);
        
        if (textAsset != null) {
            string s = string.Empty;

            // Only the exact Stage type is expanded; a type derived from Stage would be parsed as
            // stored.
            if (typeof(T) == typeof(Stage)) {
                s = UnContraction(textAsset.text);
            } else {
                s = textAsset.text;
            }
            // Exceptions from malformed text pass through to the caller.
            t = JsonReader.Deserialize<T>(s);
        }

        return t;
    }	

    public static T LoadFromFile<T>(string path)
    {
        string s = JFileMgr.File_Read_String(path);

		// Stage files are read in the contracted form that SaveToFile writes.
		if (typeof(T) == typeof(Stage)) {
            s = UnContraction(s);
		}

		T t = JsonReader.Deserialize<T>(s);
        return t;
	}

	public static void SaveToFile<T>(string path, T _obj) {
		string s = JsonWriter.Serialize(_obj);

		// Contraction runs on the serializer's output, so its tab and line-break steps only apply
		// where that output holds tabs and CR/LF pairs.
		if (typeof(T) == typeof(Stage)) {
			s = Contraction(s);
		}

		JFileMgr.File_Create_String(path, s);
	}

    /// <summary>
    /// Same as SaveToFile but with no contraction step for any type, so Stage text is stored as the
    /// serializer wrote it; LoadFromFile still expands any Stage it reads.
    /// </summary>
    public static void OriginalSaveToFile<T>(string path, T _obj) {
        string s = JsonWriter.Serialize(_obj);
        JFileMgr.File_Create_String(path, s);
    }

    public static T LoadFromPlayerPrefs<T>(string key)
    {
        // "-1" marks a missing key.
        string s = SecurityPlayerPrefs.GetString(key, "-1");
        T t = default(T);

        // UnContraction runs before the missing-key check. "-1" holds none of the markers, quoted
        // keys or codes it replaces, so the check below still sees "-1".
        if (typeof(T) == typeof(Stage)) {
            s = UnContraction(s);
        }

        // For a missing key nothing is parsed and default(T) is returned.
        if (s.Equals("-1")) {
        }
        else {
            // Parse failures are logged with the key and swallowed, so a corrupt entry and a
            // missing one both return default(T).
            try {
                t = JsonReader.Deserialize<T>(s);
            }
            catch (Exception e) {
                Debug.Log("error Load Data!!!!!!!!!!!!!!" + key + e);
            }
        }
        return t;
    }

    public static void SaveToPlayerPrefs<T>(string key, T _obj)
    {
        string s = JsonWriter.Serialize(_obj);

		if (typeof(T) == typeof(Stage)) {
			// Stored in the same contracted form that LoadFromPlayerPrefs expands.
			s = Contraction(s);
		}
		
        SecurityPlayerPrefs.SetString(key, s);
    }

    public static string Serialize<T>(T _obj)
    {
        // Writes compact JSON with PrettyPrint off into the builder; no contraction is applied,
        // even for Stage.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        JsonWriter jw = new JsonWriter(sb);

        jw.PrettyPrint = false;
        jw.Write(_obj);
        return sb.ToString();
    }

    public static T Deserialize<T>(string data)
    {
        // Plain counterpart of Serialize: no UnContraction, so contracted Stage text cannot be
        // parsed through this method.
        T t = JsonReader.Deserialize<T>(data);
        return t;
    }

    private static string Contraction(string data)
    {
		// The enum and key passes come first, so the sentinel patterns below are written against
		// short keys like "p" and codes like "40P".
		data = EnumToInt(data);
        data = StringToKey(data);
		
		// Goes from the longest tab run to the shortest; replacing single tabs first would leave
		// nothing for the longer markers. Nine tabs become ">7>2", which UnContraction turns back
		// into nine.
		data = data.Replace("\t\t\t\t\t\t\t", ">7");
		data = data.Replace("\t\t\t\t\t\t", ">6");
		data = data.Replace("\t\t\t\t\t", ">5");
		data = data.Replace("\t\t\t\t", ">4");
		data = data.Replace("\t\t\t", ">3");
		data = data.Replace("\t\t", ">2");
		data = data.Replace("\t", ">");
		
		// CR becomes '^' and LF becomes '<'; together with the tab step, a line break followed by
		// indentation reads "^<>".
		data = data.Replace("\r", "^");
		data = data.Replace("\n", "<");

        // A CRLF plus its first indent tab folds into '*'. For example, "\r\n\t\t\t" becomes
        // "^<>3" and then "*3". The scheme needs JSON with no literal '*', '^', '<' or '>',
        // because UnContraction turns every one of them into whitespace.
        data = data.Replace("^<>", "*");

        // Whole panel objects with type code "40P" or "39P", defence -1 and value 0 become a
        // one-character quoted string. The match covers the line break before the object, the
        // object at indent depth 6 and its fields at depth 7, so it only hits that exact layout
        // and spacing.
        data = data.Replace("*6{*7\"p\": \"40P\",*7\"d\": -1,*7\"v\": 0*6}", "\"@\"");
        data = data.Replace("*6{*7\"p\": \"39P\",*7\"d\": -1,*7\"v\": 0*6}", "\"!\"");

        return data;
    }

    private static string UnContraction(string data)
    {
        // The sentinels are expanded first, so the restored panel text, which is still in
        // short-key and code form, then goes through IntToEnum and KeyToString like the rest.
        data = data.Replace("\"!\"", "*6{*7\"p\": \"39P\",*7\"d\": -1,*7\"v\": 0*6}");
        data = data.Replace("\"@\"", "*6{*7\"p\": \"40P\",*7\"d\": -1,*7\"v\": 0*6}");

		data = IntToEnum(data);
        data = KeyToString(data);

        // '*' must be expanded before the tab markers, because its expansion "^<>" holds a '>'
        // that the tab step below turns into the first tab.
        data = data.Replace("*", "^<>");

		// Longest marker first: if ">" were handled before ">7", every ">7" would become a tab
		// followed by a literal 7.
		data = data.Replace(">7", "\t\t\t\t\t\t\t");
		data = data.Replace(">6", "\t\t\t\t\t\t");
		data = data.Replace(">5", "\t\t\t\t\t");
		data = data.Replace(">4", "\t\t\t\t");
		data = data.Replace(">3", "\t\t\t");
		data = data.Replace(">2", "\t\t");
		data = data.Replace(">", "\t");

		// Restored last, after the tab markers, undoing the CR and LF step of Contraction.
		data = data.Replace("^", "\r");
		data = data.Replace("<", "\n");

		return data;
    }

	/// <summary>
	/// The one-letter suffix keeps codes of different enums apart: index 3 gives "3P" for PanelType
	/// and "3C" for ColorType. The letters and isExpansion flags must match IntToEnum's list
	/// exactly.
	/// </summary>
	private static string EnumToInt(string data) {
		data = EnumToInt<ItemType>(data, "I");
		data = EnumToInt<PanelType>(data, "P");
		data = EnumToInt<ColorType>(data, "C");
		data = EnumToInt<MysterySettingType>(data, "M");
		data = EnumToInt<MysteryItemType>(data, "T");
		// These two enums use the expansion form, matching names written between escaped quotes.
		data = EnumToInt<ConveyerBeltDir>(data, "B", true);
		data = EnumToInt<ConveyerBeltType>(data, "E", true);
        data = EnumToInt<MissionKind>(data, "A");
        data = EnumToInt<MissionType>(data, "D");
        data = EnumToInt<SQR_DIR>(data, "S");

		return data;
	}

	public static string EnumToInt<T>(string data, string key, bool isExpansion = false)
	{
		if (!typeof(T).IsEnum)
		{
			// Thrown when T is not an enum; the message reads as written.
			throw new ArgumentException(string.Format("Argumnent {0} is not an Enum", typeof(T).FullName));
		}
		// Codes are positions in the sorted value array, not the enums' numeric values. A member
		// added before others shifts the codes of every later member, so stored data would read
		// back as different names.
		T[] Arr = (T[])Enum.GetValues(typeof(T));
		Array.Sort<T>(Arr);

		for (int j = 0; j < Arr.Length; j++) {
			if (!isExpansion) {
				// Plain form: the quoted name of the value at position j is replaced by the quoted
				// "j" followed by the key letter.
				string codeToken = string.Format("\"{0}{1}\"", j.ToString(), key);
				string nameToken = string.Format("\"{0}\"", Arr[j].ToString());

				// Every whole quoted occurrence is replaced, keys and values alike, so any other
				// quoted string equal to an enum name is coded too.
				data = data.Replace(nameToken, codeToken);
			} else {
				string codeToken = string.Format("\"{0}{1}\"", j.ToString(), key);
				// Expansion form matches the name between escaped quotes, as it appears inside a
				// JSON string that holds further JSON, and writes an unescaped code; IntToEnum
				// writes the escaped quotes back.
				string nameToken = string.Format("\\\"{0}\\\"", Arr[j].ToString());

				data = data.Replace(nameToken, codeToken);
			}
		}

		return data;
	}

    /// <summary>
    /// Maps each long field name to a short key by replacing the whole quoted token. KeyToString
    /// holds the inverse list, so both must keep the same pairs, and each short key must differ
    /// from every other whole quoted string in the data.
    /// </summary>
    public static string StringToKey(string data)
    {
        data = data.Replace(string.Format("\"{0}\"", "listinfo"), string.Format("\"{0}\"", "i"));
        data = data.Replace(string.Format("\"{0}\"", "paneltype"), string.Format("\"{0}\"", "p"));
        data = data.Replace(string.Format("\"{0}\"", "defence"), string.Format("\"{0}\"", "d"));
        data = data.Replace(string.Format("\"{0}\"", "value"), string.Format("\"{0}\"", "v"));
        data = data.Replace(string.Format("\"{0}\"", "scoreStar1"), string.Format("\"{0}\"", "ss1"));
        data = data.Replace(string.Format("\"{0}\"", "scoreStar2"), string.Format("\"{0}\"", "ss2"));
        data = data.Replace(string.Format("\"{0}\"", "scoreStar3"), string.Format("\"{0}\"", "ss3"));
        data = data.Replace(string.Format("\"{0}\"", "limit_Move"), string.Format("\"{0}\"", "lm"));
        data = data.Replace(string.Format("\"{0}\"", "missionType"), string.Format("\"{0}\"", "mt"));
        data = data.Replace(string.Format("\"{0}\"", "isOrderNMission"), string.Format("\"{0}\"", "isonm"));
        data = data.Replace(string.Format("\"{0}\"", "isOrderSMission"), string.Format("\"{0}\"", "isosm"));
        data = data.Replace(string.Format("\"{0}\"", "isWaferMission"), string.Format("\"{0}\"", "iswm"));
        data = data.Replace(string.Format("\"{0}\"", "isFoodMission"), string.Format("\"{0}\"", "isfm"));
        data = data.Replace(string.Format("\"{0}\"", "isBearMission"), string.Format("\"{0}\"", "isbm"));
        data = data.Replace(string.Format("\"{0}\"", "isIceCreamMission"), string.Format("\"{0}\"", "isic"));
        data = data.Replace(string.Format("\"{0}\"", "isJamMission"), string.Format("\"{0}\"", "isjm"));
        data = data.Replace(string.Format("\"{0}\"", "isPVPJamMission"), string.Format("\"{0}\"", "ispj"));
        data = data.Replace(string.Format("\"{0}\"", "isPVPMission"), string.Format("\"{0}\"", "ispm"));
        data = data.Replace(string.Format("\"{0}\"", "missionInfo"), string.Format("\"{0}\"", "mi"));
        data = data.Replace(string.Format("\"{0}\"", "food_MaxExist"), string.Format("\"{0}\"", "fm"));
        data = data.Replace(string.Format("\"{0}\"", "food_Interval"), string.Format("\"{0}\"", "fi"));
        data = data.Replace(string.Format("\"{0}\"", "food_SpawnCnt"), string.Format("\"{0}\"", "fs"));
        data = data.Replace(string.Format("\"{0}\"", "Spiral_MinExist"), string.Format("\"{0}\"", "smi"));
        data = data.Replace(string.Format("\"{0}\"", "Spiral_MaxExist"), string.Format("\"{0}\"", "sma"));
        data = data.Replace(string.Format("\"{0}\"", "Spiral_Interval"), string.Format("\"{0}\"", "si"));
        data = data.Replace(string.Format("\"{0}\"", "Spiral_SpawnCnt"), string.Format("\"{0}\"", "ss"));
        data = data.Replace(string.Format("\"{0}\"", "Donut_MinExist"), string.Format("\"{0}\"", "dmi"));
        data = data.Replace(string.Format("\"{0}\"", "Donut_MaxExist"), string.Format("\"{0}\"", "dma"));
        data = data.Replace(string.Format("\"{0}\"", "Donut_Interval"), string.Format("\"{0}\"", "di"));
        data = data.Replace(string.Format("\"{0}\"", "Donut_SpawnCnt"), string.Format("\"{0}\"", "ds"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBomb_MinExist"), string.Format("\"{0}\"", "tmi"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBomb_MaxExist"), string.Format("\"{0}\"", "tma"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBomb_Interval"), string.Format("\"{0}\"", "ti"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBomb_SpawnCnt"), string.Format("\"{0}\"", "ts"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBomb_FirstCount"), string.Format("\"{0}\"", "tf"));
        data = data.Replace(string.Format("\"{0}\"", "Bear_MaxExist"), string.Format("\"{0}\"", "bm"));
        data = data.Replace(string.Format("\"{0}\"", "Bear_Interval"), string.Format("\"{0}\"", "bi"));
        data = data.Replace(string.Format("\"{0}\"", "IceCream_Interval"), string.Format("\"{0}\"", "ici"));
        data = data.Replace(string.Format("\"{0}\"", "IceCreamCreator_Interval"), string.Format("\"{0}\"", "icci"));
        data = data.Replace(string.Format("\"{0}\"", "Mystery_SettingType"), string.Format("\"{0}\"", "ms"));
        data = data.Replace(string.Format("\"{0}\"", "Mystery_MinExist"), string.Format("\"{0}\"", "mmi"));
        data = data.Replace(string.Format("\"{0}\"", "Mystery_MaxExist"), string.Format("\"{0}\"", "mma"));
        data = data.Replace(string.Format("\"{0}\"", "Mystery_Interval"), string.Format("\"{0}\"", "miv"));
        data = data.Replace(string.Format("\"{0}\"", "Mystery_SpawnCnt"), string.Format("\"{0}\"", "msc"));
        data = data.Replace(string.Format("\"{0}\"", "Chameleon_MinExist"), string.Format("\"{0}\"", "cmi"));
        data = data.Replace(string.Format("\"{0}\"", "Chameleon_MaxExist"), string.Format("\"{0}\"", "cma"));
        data = data.Replace(string.Format("\"{0}\"", "Chameleon_Interval"), string.Format("\"{0}\"", "ci"));
        data = data.Replace(string.Format("\"{0}\"", "Chameleon_SpawnCnt"), string.Format("\"{0}\"", "cs"));
        data = data.Replace(string.Format("\"{0}\"", "Key_MinExist"), string.Format("\"{0}\"", "kmi"));
        data = data.Replace(string.Format("\"{0}\"", "Key_MaxExist"), string.Format("\"{0}\"", "kma"));
        data = data.Replace(string.Format("\"{0}\"", "Key_Interval"), string.Format("\"{0}\"", "ki"));
        data = data.Replace(string.Format("\"{0}\"", "Key_SpawnCnt"), string.Format("\"{0}\"", "ks"));
        data = data.Replace(string.Format("\"{0}\"", "S_Tree_SettingType"), string.Format("\"{0}\"", "sts"));
        data = data.Replace(string.Format("\"{0}\"", "JewelTreeItem"), string.Format("\"{0}\"", "jt"));
        data = data.Replace(string.Format("\"{0}\"", "JewelTreeItemColor"), string.Format("\"{0}\"", "jtc"));
        // Bare true and false are replaced wherever that text occurs and become the quoted strings
        // "t" and "f"; KeyToString turns those back into bare literals.
        data = data.Replace(string.Format("{0}", "true"), string.Format("\"{0}\"", "t"));
        data = data.Replace(string.Format("{0}", "false"), string.Format("\"{0}\"", "f"));

        data = data.Replace(string.Format("\"{0}\"", "defaultSpawnLine"), string.Format("\"{0}\"", "dfs"));
        data = data.Replace(string.Format("\"{0}\"", "foodSpawnLine"), string.Format("\"{0}\"", "fsl"));
        data = data.Replace(string.Format("\"{0}\"", "SpiralSpawnLine"), string.Format("\"{0}\"", "ssl"));
        data = data.Replace(string.Format("\"{0}\"", "DonutSpawnLine"), string.Format("\"{0}\"", "dsl"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBombSpawnLine"), string.Format("\"{0}\"", "tbs;"));
        data = data.Replace(string.Format("\"{0}\"", "MysterySpawnLine"), string.Format("\"{0}\"", "msl"));
        data = data.Replace(string.Format("\"{0}\"", "ChameleonSpawnLine"), string.Format("\"{0}\"", "csl"));
        data = data.Replace(string.Format("\"{0}\"", "KeySpawnLine"), string.Format("\"{0}\"", "ksl"));

        // Each Y name is matched together with its closing quote, so the spawn-line replacements
        // above, which need a quote right after "Line", leave these names untouched.
        data = data.Replace(string.Format("\"{0}\"", "defaultSpawnLineY"), string.Format("\"{0}\"", "dfsY"));
        data = data.Replace(string.Format("\"{0}\"", "foodSpawnLineY"), string.Format("\"{0}\"", "fslY"));
        data = data.Replace(string.Format("\"{0}\"", "SpiralSpawnLineY"), string.Format("\"{0}\"", "sslY"));
        data = data.Replace(string.Format("\"{0}\"", "DonutSpawnLineY"), string.Format("\"{0}\"", "dslY"));
        data = data.Replace(string.Format("\"{0}\"", "TimeBombSpawnLineY"), string.Format("\"{0}\"", "tbsY"));
        data = data.Replace(string.Format("\"{0}\"", "MysterySpawnLineY"), string.Format("\"{0}\"", "mslY"));
        data = data.Replace(string.Format("\"{0}\"", "ChameleonSpawnLineY"), string.Format("\"{0}\"", "cslY"));
        data = data.Replace(string.Format("\"{0}\"", "KeySpawnLineY"), string.Format("\"{0}\"", "kslY"));
        
        data = data.Replace(string.Format("\"{0}\"", "appearColor"), string.Format("\"{0}\"", "ac"));
        data = data.Replace(string.Format("\"{0}\"", "isUseGravity"), string.Format("\"{0}\"", "isug"));

        data = data.Replace(string.Format("\"{0}\"", "panels"), string.Format("\"{0}\"", "ps"));

        data = data.Replace(string.Format("\"{0}\"", "addData"), string.Format("\"{0}\"", "ad"));

        // These names are matched between escaped quotes, as inside nested JSON strings, and
        // shortened to plainly quoted keys; KeyToString restores the escaped quotes.
        data = data.Replace(string.Format("\\\"{0}\\\"", "WaropIndex"), string.Format("\"{0}\"", "wi"));
        data = data.Replace(string.Format("\\\"{0}\\\"", "Type"), string.Format("\"{0}\"", "T"));
        data = data.Replace(string.Format("\\\"{0}\\\"", "Mid"), string.Format("\"{0}\"", "M"));
        data = data.Replace(string.Format("\\\"{0}\\\"", "Dir_In"), string.Format("\"{0}\"", "DI"));
        data = data.Replace(string.Format("\\\"{0}\\\"", "Dir_Out"), string.Format("\"{0}\"", "DO"));
        data = data.Replace(string.Format("\\\"{0}\\\"", "Bottom"), string.Format("\"{0}\"", "BO"));

        data = data.Replace(string.Format("\\\"{0}\\\"", "aropIndex"), string.Format("\"{0}\"", "AI"));
        return data;
    }

    public static string KeyToString(string data)
    {
        // Reverses StringToKey pair by pair. Every whole quoted "i", "p", "d" and so on is
        // replaced, so a string value equal to a short key also comes back as the long name.
        data = data.Replace(string.Format("\"{0}\"", "i"), string.Format("\"{0}\"", "listinfo"));
        data = data.Replace(string.Format("\"{0}\"", "p"), string.Format("\"{0}\"", "paneltype"));
        data = data.Replace(string.Format("\"{0}\"", "d"), string.Format("\"{0}\"", "defence"));
        data = data.Replace(string.Format("\"{0}\"", "v"), string.Format("\"{0}\"", "value"));
        data = data.Replace(string.Format("\"{0}\"", "ss1"), string.Format("\"{0}\"", "scoreStar1"));
        data = data.Replace(string.Format("\"{0}\"", "ss2"), string.Format("\"{0}\"", "scoreStar2"));
        data = data.Replace(string.Format("\"{0}\"", "ss3"), string.Format("\"{0}\"", "scoreStar3"));
        data = data.Replace(string.Format("\"{0}\"", "lm"), string.Format("\"{0}\"", "limit_Move"));
        data = data.Replace(string.Format("\"{0}\"", "mt"), string.Format("\"{0}\"", "missionType"));
        data = data.Replace(string.Format("\"{0}\"", "isonm"), string.Format("\"{0}\"", "isOrderNMission"));
        data = data.Replace(string.Format("\"{0}\"", "isosm"), string.Format("\"{0}\"", "isOrderSMission"));
        data = data.Replace(string.Format("\"{0}\"", "iswm"), string.Format("\"{0}\"", "isWaferMission"));
        data = data.Replace(string.Format("\"{0}\"", "isfm"), string.Format("\"{0}\"", "isFoodMission"));
        data = data.Replace(string.Format("\"{0}\"", "isbm"), string.Format("\"{0}\"", "isBearMission"));
        data = data.Replace(string.Format("\"{0}\"", "isic"), string.Format("\"{0}\"", "isIceCreamMission"));
        data = data.Replace(string.Format("\"{0}\"", "isjm"), string.Format("\"{0}\"", "isJamMission"));
        data = data.Replace(string.Format("\"{0}\"", "ispj"), string.Format("\"{0}\"", "isPVPJamMission"));
        data = data.Replace(string.Format("\"{0}\"", "ispm"), string.Format("\"{0}\"", "isPVPMission"));
        data = data.Replace(string.Format("\"{0}\"", "mi"), string.Format("\"{0}\"", "missionInfo"));
        data = data.Replace(string.Format("\"{0}\"", "fm"), string.Format("\"{0}\"", "food_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "fi"), string.Format("\"{0}\"", "food_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "fs"), string.Format("\"{0}\"", "food_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "smi"), string.Format("\"{0}\"", "Spiral_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "sma"), string.Format("\"{0}\"", "Spiral_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "si"), string.Format("\"{0}\"", "Spiral_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ss"), string.Format("\"{0}\"", "Spiral_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "dmi"), string.Format("\"{0}\"", "Donut_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "dma"), string.Format("\"{0}\"", "Donut_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "di"), string.Format("\"{0}\"", "Donut_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ds"), string.Format("\"{0}\"", "Donut_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "tmi"), string.Format("\"{0}\"", "TimeBomb_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "tma"), string.Format("\"{0}\"", "TimeBomb_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "ti"), string.Format("\"{0}\"", "TimeBomb_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ts"), string.Format("\"{0}\"", "TimeBomb_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "tf"), string.Format("\"{0}\"", "TimeBomb_FirstCount"));
        data = data.Replace(string.Format("\"{0}\"", "bm"), string.Format("\"{0}\"", "Bear_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "bi"), string.Format("\"{0}\"", "Bear_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ici"), string.Format("\"{0}\"", "IceCream_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "icci"), string.Format("\"{0}\"", "IceCreamCreator_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ms"), string.Format("\"{0}\"", "Mystery_SettingType"));
        data = data.Replace(string.Format("\"{0}\"", "mmi"), string.Format("\"{0}\"", "Mystery_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "mma"), string.Format("\"{0}\"", "Mystery_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "miv"), string.Format("\"{0}\"", "Mystery_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "msc"), string.Format("\"{0}\"", "Mystery_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "cmi"), string.Format("\"{0}\"", "Chameleon_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "cma"), string.Format("\"{0}\"", "Chameleon_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "ci"), string.Format("\"{0}\"", "Chameleon_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "cs"), string.Format("\"{0}\"", "Chameleon_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "kmi"), string.Format("\"{0}\"", "Key_MinExist"));
        data = data.Replace(string.Format("\"{0}\"", "kma"), string.Format("\"{0}\"", "Key_MaxExist"));
        data = data.Replace(string.Format("\"{0}\"", "ki"), string.Format("\"{0}\"", "Key_Interval"));
        data = data.Replace(string.Format("\"{0}\"", "ks"), string.Format("\"{0}\"", "Key_SpawnCnt"));
        data = data.Replace(string.Format("\"{0}\"", "sts"), string.Format("\"{0}\"", "S_Tree_SettingType"));
        data = data.Replace(string.Format("\"{0}\"", "jt"), string.Format("\"{0}\"", "JewelTreeItem"));
        data = data.Replace(string.Format("\"{0}\"", "jtc"), string.Format("\"{0}\"", "JewelTreeItemColor"));
        // Quoted "t" and "f" become bare true and false again, undoing StringToKey's boolean step.
        data = data.Replace(string.Format("\"{0}\"", "t"), string.Format("{0}", "true"));
        data = data.Replace(string.Format("\"{0}\"", "f"), string.Format("{0}", "false"));

        data = data.Replace(string.Format("\"{0}\"", "dfs"), string.Format("\"{0}\"", "defaultSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "fsl"), string.Format("\"{0}\"", "foodSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "ssl"), string.Format("\"{0}\"", "SpiralSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "dsl"), string.Format("\"{0}\"", "DonutSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "tbs;"), string.Format("\"{0}\"", "TimeBombSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "msl"), string.Format("\"{0}\"", "MysterySpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "csl"), string.Format("\"{0}\"", "ChameleonSpawnLine"));
        data = data.Replace(string.Format("\"{0}\"", "ksl"), string.Format("\"{0}\"", "KeySpawnLine"));

        data = data.Replace(string.Format("\"{0}\"", "dfsY"), string.Format("\"{0}\"", "defaultSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "fslY"), string.Format("\"{0}\"", "foodSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "sslY"), string.Format("\"{0}\"", "SpiralSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "dslY"), string.Format("\"{0}\"", "DonutSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "tbsY"), string.Format("\"{0}\"", "TimeBombSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "mslY"), string.Format("\"{0}\"", "MysterySpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "cslY"), string.Format("\"{0}\"", "ChameleonSpawnLineY"));
        data = data.Replace(string.Format("\"{0}\"", "kslY"), string.Format("\"{0}\"", "KeySpawnLineY"));

        data = data.Replace(string.Format("\"{0}\"", "ac"), string.Format("\"{0}\"", "appearColor"));
        data = data.Replace(string.Format("\"{0}\"", "isug"), string.Format("\"{0}\"", "isUseGravity"));

        data = data.Replace(string.Format("\"{0}\"", "ps"), string.Format("\"{0}\"", "panels"));

        data = data.Replace(string.Format("\"{0}\"", "ad"), string.Format("\"{0}\"", "addData"));

        // Puts back the escaped-quote form that StringToKey matched. Enum codes such as "0T" and
        // "0M" were already restored by IntToEnum before this runs.
        data = data.Replace(string.Format("\"{0}\"", "wi"), string.Format("\\\"{0}\\\"", "WaropIndex"));
        data = data.Replace(string.Format("\"{0}\"", "T"), string.Format("\\\"{0}\\\"", "Type"));
        data = data.Replace(string.Format("\"{0}\"", "M"), string.Format("\\\"{0}\\\"", "Mid"));
        data = data.Replace(string.Format("\"{0}\"", "DI"), string.Format("\\\"{0}\\\"", "Dir_In"));
        data = data.Replace(string.Format("\"{0}\"", "DO"), string.Format("\\\"{0}\\\"", "Dir_Out"));
        data = data.Replace(string.Format("\"{0}\"", "BO"), string.Format("\\\"{0}\\\"", "Bottom"));

        data = data.Replace(string.Format("\"{0}\"", "AI"), string.Format("\\\"{0}\\\"", "aropIndex"));
        return data;
    }

	/// <summary>
	/// Must list the same enums, letters and isExpansion flags as EnumToInt, since the index and
	/// the letter are the only link from a code back to a name.
	/// </summary>
	private static string IntToEnum(string data) {
		data = IntToEnum<ItemType>(data, "I");
		data = IntToEnum<PanelType>(data, "P");
		data = IntToEnum<ColorType>(data, "C");
		data = IntToEnum<MysterySettingType>(data, "M");
		data = IntToEnum<MysteryItemType>(data, "T");
		data = IntToEnum<ConveyerBeltDir>(data, "B", true);
		data = IntToEnum<ConveyerBeltType>(data, "E", true);
        data = IntToEnum<MissionKind>(data, "A");
        data = IntToEnum<MissionType>(data, "D");
        data = IntToEnum<SQR_DIR>(data, "S");

        return data;
    }
	
	public static string IntToEnum<T>(string data, string key, bool isExpansion = false)
	{
		if (!typeof(T).IsEnum)
		{
			throw new ArgumentException(string.Format("Argumnent {0} is not an Enum", typeof(T).FullName));
		}
		// Builds the same sorted array as EnumToInt, so a code maps back to the name at that
		// position only while the enum's members stay unchanged.
		T[] Arr = (T[])Enum.GetValues(typeof(T));
		Array.Sort<T>(Arr);

		for (int j = 0; j < Arr.Length; j++) {
			if (!isExpansion) {
				string codeToken = string.Format("\"{0}{1}\"", j.ToString(), key);
				string nameToken = string.Format("\"{0}\"", Arr[j].ToString());

				data = data.Replace(codeToken, nameToken);
			} else {
				string codeToken = string.Format("\"{0}{1}\"", j.ToString(), key);
				// Writes the name between escaped quotes, restoring the nested-JSON form that
				// EnumToInt matched.
				string nameToken = string.Format("\\\"{0}\\\"", Arr[j].ToString());

				data = data.Replace(codeToken, nameToken);
			}
		}

		return data;
	}
}
