// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the output
// stream the generated WriteTo methods write and the size helpers of SerializedSize; Google.Protobuf's
// CodedOutputStream encodes the bytes.
using System;
using System.Collections.Generic;
using Encoder = Google.Protobuf.CodedOutputStream;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace Google.ProtocolBuffers {
    public interface ICodedOutputStream {
        void WriteInt32(int fieldNumber, string fieldName, int value);
        void WriteBool(int fieldNumber, string fieldName, bool value);
        void WriteFloat(int fieldNumber, string fieldName, float value);
        void WriteString(int fieldNumber, string fieldName, string value);
        void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue);
        void WriteEnumArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : struct, IComparable, IFormattable;
        void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);
        void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
    }

    public sealed class CodedOutputStream : ICodedOutputStream {
        private readonly Encoder output;

        /// <summary>
        /// Only code inside the package can wrap an encoder here; the port creates its stream
        /// through CodedOutputStream.CreateInstance, which this stub does not have.
        /// </summary>
        internal CodedOutputStream(Encoder output) {
            this.output = output;
        }

        public void WriteInt32(int fieldNumber, string fieldName, int value) {
            output.WriteTag(fieldNumber, WireType.Varint);
            output.WriteInt32(value);
        }

        public void WriteBool(int fieldNumber, string fieldName, bool value) {
            output.WriteTag(fieldNumber, WireType.Varint);
            output.WriteBool(value);
        }

        public void WriteFloat(int fieldNumber, string fieldName, float value) {
            output.WriteTag(fieldNumber, WireType.Fixed32);
            output.WriteFloat(value);
        }

        public void WriteString(int fieldNumber, string fieldName, string value) {
            output.WriteTag(fieldNumber, WireType.LengthDelimited);
            output.WriteString(value);
        }

        public void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue) {
            output.WriteTag(fieldNumber, WireType.Varint);
            output.WriteEnum(value);
        }

        /// <summary>Unpacked: one tag per element.</summary>
        public void WriteEnumArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : struct, IComparable, IFormattable {
            foreach (T element in list) {
                WriteEnum(fieldNumber, fieldName, Convert.ToInt32(element), element);
            }
        }

        public void WriteMessage(int fieldNumber, string fieldName, IMessageLite value) {
            output.WriteTag(fieldNumber, WireType.LengthDelimited);
            output.WriteLength(value.SerializedSize);
            value.WriteTo(this);
        }

        public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite {
            foreach (T element in list) {
                WriteMessage(fieldNumber, fieldName, element);
            }
        }

        public static int ComputeInt32Size(int fieldNumber, int value) {
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeInt32Size(value);
        }

        public static int ComputeBoolSize(int fieldNumber, bool value) {
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeBoolSize(value);
        }

        public static int ComputeFloatSize(int fieldNumber, float value) {
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeFloatSize(value);
        }

        public static int ComputeStringSize(int fieldNumber, string value) {
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeStringSize(value);
        }

        public static int ComputeEnumSize(int fieldNumber, int value) {
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeEnumSize(value);
        }

        public static int ComputeEnumSizeNoTag(int value) {
            return Encoder.ComputeEnumSize(value);
        }

        public static int ComputeMessageSize(int fieldNumber, IMessageLite value) {
            int size = value.SerializedSize;
            return Encoder.ComputeTagSize(fieldNumber) + Encoder.ComputeLengthSize(size) + size;
        }
    }
}
