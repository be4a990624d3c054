/*
 * Holds a Descriptor that the static constructor sets to null; RegisterAllExtensions leaves the
 * given registry unchanged.
 */
using Google.ProtocolBuffers;
using System.Diagnostics;
namespace Jewel.Net.Packet {
    [DebuggerNonUserCodeAttribute()]
    public static class MJewel {
        internal static readonly object Descriptor;
        static MJewel() {
            Descriptor = null;
        }
        public static void RegisterAllExtensions(ExtensionRegistry registry) {
        }
    }
}
