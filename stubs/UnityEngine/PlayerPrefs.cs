// Part of the Unity engine stand-in (headless): PlayerPrefs — in memory, read from and written to a
// JSON file in GAME_DATA_DIR (Application.persistentDataPath) on Save() and at quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception
    {
        public PlayerPrefsException(string error) : base(error) { }
    }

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

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "float");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v = Get(key, "string");
            return v ?? defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            string path = FilePath;
            File.WriteAllText(path, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
