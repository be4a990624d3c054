// Stands in for JsonFx 1.4 (JsonFx.Json): JsonWriter over Newtonsoft.Json. Public fields and
// properties, enums by name, members marked [JsonIgnore] left out; compact unless PrettyPrint.
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json {
    public class JsonWriter {
        /// <summary>
        /// Replace: a list or array that a constructor fills (S_TreeData.List_Prob) is replaced by
        /// the one read, as JsonFx does, not appended to.
        /// </summary>
        internal static readonly Newtonsoft.Json.JsonSerializerSettings Settings = new Newtonsoft.Json.JsonSerializerSettings {
            ContractResolver = new IgnoreResolver(),
            Converters = { new StringEnumConverter() },
            ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace,
        };

        private readonly StringBuilder output;

        public bool PrettyPrint { get; set; }

        public JsonWriter(StringBuilder output) {
            this.output = output;
        }

        public static string Serialize(object value) {
            StringBuilder output = new StringBuilder();
            new JsonWriter(output).Write(value);
            return output.ToString();
        }

        public void Write(object value) {
            using (StringWriter text = new StringWriter(output))
            using (Newtonsoft.Json.JsonTextWriter writer = new Newtonsoft.Json.JsonTextWriter(text)) {
                writer.Formatting = PrettyPrint ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None;
                writer.IndentChar = '\t';
                writer.Indentation = 1;
                Newtonsoft.Json.JsonSerializer.Create(Settings).Serialize(writer, value);
            }
        }

        private sealed class IgnoreResolver : DefaultContractResolver {
            protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization) {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (member.IsDefined(typeof(JsonIgnoreAttribute), true)) {
                    property.Ignored = true;
                }
                return property;
            }
        }
    }
}
