// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the message
// base classes the generated Jewel.Net.Packet classes derive from.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Google.ProtocolBuffers {
    public interface IMessageLite {
        int SerializedSize { get; }
        void WriteTo(ICodedOutputStream output);
        void PrintTo(TextWriter writer);
        IBuilderLite WeakCreateBuilderForType();
    }

    public abstract class AbstractMessageLite<TMessage, TBuilder> : IMessageLite
        where TMessage : AbstractMessageLite<TMessage, TBuilder>
        where TBuilder : AbstractBuilderLite<TMessage, TBuilder> {
        public abstract TMessage DefaultInstanceForType { get; }
        public abstract bool IsInitialized { get; }
        public abstract int SerializedSize { get; }
        public abstract void WriteTo(ICodedOutputStream output);
        public abstract void PrintTo(TextWriter writer);
        public abstract TBuilder ToBuilder();
        public abstract TBuilder CreateBuilderForType();

        public IBuilderLite WeakCreateBuilderForType() {
            return CreateBuilderForType();
        }

        public byte[] ToByteArray() {
            byte[] data = new byte[SerializedSize];
            Google.Protobuf.CodedOutputStream output = new Google.Protobuf.CodedOutputStream(data);
            WriteTo(new CodedOutputStream(output));
            output.CheckNoSpaceLeft();
            return data;
        }
    }

    public abstract class GeneratedMessageLite<TMessage, TBuilder> : AbstractMessageLite<TMessage, TBuilder>
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder> {
        protected abstract TMessage ThisMessage { get; }

        protected static void PrintField<T>(string name, IList<T> value, TextWriter writer) {
            foreach (T item in value) {
                PrintField(name, true, item, writer);
            }
        }

        protected static void PrintField(string name, bool hasValue, object value, TextWriter writer) {
            if (!hasValue) {
                return;
            }
            if (value is IMessageLite message) {
                writer.WriteLine("{0} {{", name);
                message.PrintTo(writer);
                writer.WriteLine("}");
            } else if (value is string text) {
                // Only backslashes and double quotes are escaped here. The library's text output
                // also escapes control characters such as newlines, so a string holding one prints
                // differently in this stub.
                writer.WriteLine("{0}: \"{1}\"", name, text.Replace("\\", "\\\\").Replace("\"", "\\\""));
            } else if (value is bool flag) {
                writer.WriteLine("{0}: {1}", name, flag ? "true" : "false");
            } else if (value is System.Enum) {
                writer.WriteLine("{0}: {1}", name, value);
            } else {
                writer.WriteLine("{0}: {1}", name, ((System.IConvertible)value).ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
