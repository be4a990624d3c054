// Stands in for JsonFx 1.4 (JsonFx.Json): JsonReader.Deserialize over Newtonsoft.Json, with the
// member rules of JsonWriter.Settings.
namespace JsonFx.Json {
    public class JsonReader {
        public static T Deserialize<T>(string value) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value, JsonWriter.Settings);
        }
    }
}
