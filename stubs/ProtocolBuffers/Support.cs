// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the small
// helper types the generated Jewel.Net.Packet classes name.
using System;
using System.IO;

namespace Google.ProtocolBuffers {
    public sealed class ByteString {
        internal readonly byte[] Bytes;

        private ByteString(byte[] bytes) {
            Bytes = bytes;
        }
    }

    /// <summary>The lite messages here declare no extensions, so the registry holds none.</summary>
    public sealed class ExtensionRegistry {
        private static readonly ExtensionRegistry empty = new ExtensionRegistry();

        private ExtensionRegistry() { }

        public static ExtensionRegistry Empty {
            get { return empty; }
        }
    }

    public sealed class InvalidProtocolBufferException : IOException {
        internal InvalidProtocolBufferException(string message) : base(message) { }

        public static InvalidProtocolBufferException InvalidTag() {
            return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
        }
    }

    public static class ThrowHelper {
        public static void ThrowIfNull(object value, string name) {
            if (value == null) {
                throw new ArgumentNullException(name);
            }
        }
    }

    public static class WireFormat {
        public static bool IsEndGroupTag(uint tag) {
            return Google.Protobuf.WireFormat.GetTagWireType(tag) == Google.Protobuf.WireFormat.WireType.EndGroup;
        }
    }
}

namespace Google.ProtocolBuffers.Descriptors {
}
