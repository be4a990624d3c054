/*
 * Compares OpCodes values directly and hashes each by its integer value, for places that need an
 * OpCodes equality comparer, such as dictionary keys.
 */
namespace Jewel.Net {
    using Packet;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class OpCodeComparer : IEqualityComparer<OpCodes> {
        public OpCodeComparer() { }

        public bool Equals(OpCodes x, OpCodes y)        { return x == y; }
        public int GetHashCode(OpCodes obj)            { return (int)obj; }
    }
}
