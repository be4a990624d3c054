// Part of the Unity engine stand-in (headless): Resources and TextAsset — Resources/<path>.txt
// (.json, .bytes) in the current directory (then next to the exe) as a TextAsset; other asset types
// are blank placeholder objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes, string name)
        {
            m_Bytes = bytes;
            this.name = name;
        }

        public string text
        {
            get
            {
                // Unity drops a UTF-8 byte order mark from the text.
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly string[] TextExtensions = { ".txt", ".json", ".bytes" };

        static IEnumerable<string> Roots()
        {
            yield return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            yield return Path.Combine(AppContext.BaseDirectory, "Resources");
        }

        static TextAsset LoadText(string path)
        {
            foreach (var root in Roots())
                foreach (var ext in TextExtensions)
                {
                    string file = Path.Combine(root, path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file), Path.GetFileName(path));
                }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object))
            {
                var text = LoadText(path);
                if (text != null || systemTypeInstance == typeof(TextAsset)) return text;
                return null;
            }
            // Other asset types always get a blank placeholder, even when nothing exists at path,
            // unlike Unity, which returns null for a missing asset.
            return Placeholder(path, systemTypeInstance);
        }

        /// <summary>
        /// For any type other than TextAsset or Object this gives an empty array, unlike Unity,
        /// which returns the assets of the asked type found under path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            if (typeof(T) == typeof(TextAsset) || typeof(T) == typeof(Object))
            {
                foreach (var root in Roots())
                {
                    string dir = Path.Combine(root, path);
                    if (!Directory.Exists(dir)) continue;
                    var files = Directory.GetFiles(dir);
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (var file in files)
                        if (Array.IndexOf(TextExtensions, Path.GetExtension(file)) >= 0)
                            list.Add((T)(Object)new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file)));
                    break;
                }
            }
            return list.ToArray();
        }

        /// <summary>A blank asset of the asked type (sprite, clip, texture, prefab...).</summary>
        static Object Placeholder(string path, Type type)
        {
            Object asset;
            if (type == typeof(GameObject))
            {
                asset = GameObject.CreateAsset(Path.GetFileName(path));
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                asset = GameObject.CreateAsset(Path.GetFileName(path)).AttachSilent(type);
            }
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
