// Stands in for JsonFx 1.4 (JsonFx.Json): the attribute that keeps a field or property out of the
// JSON (honoured by JsonWriter's settings).
using System;

namespace JsonFx.Json {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JsonIgnoreAttribute : Attribute {
    }
}
