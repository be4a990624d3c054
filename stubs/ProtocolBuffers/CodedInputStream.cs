// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the input
// stream the generated MergeFrom methods read; Google.Protobuf's CodedInputStream decodes it.
using System;
using System.Collections.Generic;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace Google.ProtocolBuffers {
    public interface ICodedInputStream {
        bool ReadTag(out uint fieldTag, out string fieldName);
        bool ReadInt32(ref int value);
        bool ReadBool(ref bool value);
        bool ReadFloat(ref float value);
        bool ReadString(ref string value);
        bool ReadEnum<T>(ref T value, out object unknown) where T : struct, IComparable, IFormattable;
        void ReadEnumArray<T>(uint fieldTag, string fieldName, ICollection<T> list, out ICollection<object> unknown) where T : struct, IComparable, IFormattable;
        void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
        void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;
        bool SkipField();
    }

    public sealed class CodedInputStream : ICodedInputStream {
        private readonly Google.Protobuf.CodedInputStream input;

        internal CodedInputStream(Google.Protobuf.CodedInputStream input) {
            this.input = input;
        }

        /// <summary>Binary input carries no field names; false at the end of the input.</summary>
        public bool ReadTag(out uint fieldTag, out string fieldName) {
            fieldName = null;
            fieldTag = input.ReadTag();
            return fieldTag != 0;
        }

        public bool ReadInt32(ref int value) {
            value = input.ReadInt32();
            return true;
        }

        public bool ReadBool(ref bool value) {
            value = input.ReadBool();
            return true;
        }

        public bool ReadFloat(ref float value) {
            value = input.ReadFloat();
            return true;
        }

        public bool ReadString(ref string value) {
            value = input.ReadString();
            return true;
        }

        /// <summary>A number that T does not define is handed back in unknown, and value is kept.</summary>
        public bool ReadEnum<T>(ref T value, out object unknown) where T : struct, IComparable, IFormattable {
            int number = input.ReadEnum();
            if (Enum.IsDefined(typeof(T), number)) {
                value = (T)Enum.ToObject(typeof(T), number);
                unknown = null;
                return true;
            }
            unknown = number;
            return false;
        }

        /// <summary>Reads one element, or all of them when the tag is the packed (length-delimited) form.</summary>
        public void ReadEnumArray<T>(uint fieldTag, string fieldName, ICollection<T> list, out ICollection<object> unknown) where T : struct, IComparable, IFormattable {
            unknown = null;
            if (Google.Protobuf.WireFormat.GetTagWireType(fieldTag) == WireType.LengthDelimited) {
                CodedInputStream packed = new CodedInputStream(new Google.Protobuf.CodedInputStream(input.ReadBytes().ToByteArray()));
                while (!packed.input.IsAtEnd) {
                    packed.AddEnum(list, ref unknown);
                }
            } else {
                // The port's version keeps reading further unpacked elements while the next tag
                // repeats; this stub reads just one.
                AddEnum(list, ref unknown);
            }
        }

        private void AddEnum<T>(ICollection<T> list, ref ICollection<object> unknown) where T : struct, IComparable, IFormattable {
            T value = default(T);
            object unknownValue;
            if (ReadEnum(ref value, out unknownValue)) {
                list.Add(value);
            } else {
                if (unknown == null) {
                    unknown = new List<object>();
                }
                unknown.Add(unknownValue);
            }
        }

        public void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry) {
            // Each nested message is decoded from its own copy in a new stream, so the port's
            // recursion depth limit does not build up across levels of nesting.
            CodedInputStream message = new CodedInputStream(new Google.Protobuf.CodedInputStream(input.ReadBytes().ToByteArray()));
            builder.WeakMergeFrom(message, extensionRegistry);
        }

        /// <summary>Reads one element; the caller's loop comes back here for each further tag.</summary>
        public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite {
            IBuilderLite builder = messageType.WeakCreateBuilderForType();
            ReadMessage(builder, registry);
            list.Add((T)builder.WeakBuildPartial());
        }

        public bool SkipField() {
            // This stub always returns true; the port's SkipField returns false on an end-group
            // tag, and the package's SkipLastField throws there instead.
            input.SkipLastField();
            return true;
        }
    }
}
