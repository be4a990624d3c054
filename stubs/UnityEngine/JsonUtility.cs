// Part of the Unity engine stand-in (headless): JsonUtility over Newtonsoft.Json — public and
// [SerializeField] fields of the types Unity's serializer handles, no properties; byte arrays as
// number arrays, as Unity writes them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Serializes objects to JSON and back through Newtonsoft.Json. The resolver lists each type's
    /// instance fields, base class first, stopping below MonoBehaviour, and marks them readable and
    /// writable even when private. Byte arrays are written as number arrays and read back from
    /// number arrays or base64 strings.
    /// </summary>
    public static class JsonUtility
    {
        class FieldsOnlyResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                var chain = new List<Type>();
                // The engine's own bookkeeping (name, enabled) is not part of a script's JSON.
                for (Type t = objectType; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(MonoBehaviour); t = t.BaseType) chain.Insert(0, t);
                foreach (var t in chain)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Cloner.IsSerializedField(f) && Cloner.IsSerializableType(f.FieldType) && !typeof(Object).IsAssignableFrom(f.FieldType))
                            members.Add(f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        class ByteArrayAsNumbers : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return objectType == typeof(byte[]); }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartArray();
                foreach (byte b in (byte[])value) writer.WriteValue(b);
                writer.WriteEndArray();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                if (reader.TokenType == JsonToken.String) return Convert.FromBase64String((string)reader.Value);
                var list = new List<byte>();
                while (reader.Read() && reader.TokenType != JsonToken.EndArray) list.Add(Convert.ToByte(reader.Value));
                return list.ToArray();
            }
        }

        static readonly FieldsOnlyResolver resolver = new FieldsOnlyResolver();

        static JsonSerializerSettings Settings(bool pretty)
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = resolver,
                Formatting = pretty ? Formatting.Indented : Formatting.None,
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            };
            settings.Converters.Add(new ByteArrayAsNumbers());
            return settings;
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, Settings(prettyPrint));
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonConvert.DeserializeObject(json, type, Settings(false));
        }
    }
}
