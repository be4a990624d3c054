// Part of the Unity engine stand-in (headless): PlayerPrefs — in memory, read from and written to a
// JSON file in GAME_DATA_DIR (Application.persistentDataPath) on Save() and at quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        class Entry
        {
            public string type;
            public string value;
        }

        const string FileName = "playerprefs.json";
        static Dictionary<string, Entry> s_Values;

        static string FilePath { get { return Path.Combine(Engine.Settings.DataDir, FileName); } }

        static Dictionary<string, Entry> Values
        {
            get
            {
                if (s_Values == null) Reload();
                return s_Values;
            }
        }

        /// <summary>Reads the file in GAME_DATA_DIR again (at start and on Engine.Reset).</summary>
        internal static void Reload()
        {
            s_Values = new Dictionary<string, Entry>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            try
            {
                var read = JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(path));
                if (read != null) s_Values = read;
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs: cannot read " + path + ": " + e.Message);
            }
        }

        static void Set(string key, string type, string value) { Values[key] = new Entry { type = type, value = value }; }

        static string Get(string key, string type)
        {
            Entry e;
            return Values.TryGetValue(key, out e) && e.type == type ? e.value : null;
        }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "int");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v = Get(key, "string");
            return v ?? defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static void Save()
        {
            string path = FilePath;
            File.WriteAllText(path, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
