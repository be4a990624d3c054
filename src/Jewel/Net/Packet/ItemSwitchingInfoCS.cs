/*
 * Holds one item-switching message: two optional ItemInfo submessages, A and B, plus an optional
 * is_combine_burst flag, each with a has-flag so that an unset field is told apart from one set to
 * its default. Messages are read through properties and serialized by WriteTo, whose byte count
 * SerializedSize caches. They are made either by the ParseFrom family, which runs input through a
 * fresh Builder and calls BuildParsed, or by setting fields on a Builder and building it. The
 * Builder is copy-on-write: it shares a read-only instance until its first change, then copies
 * that into a private instance that it mutates directly and returns when built.
 */
using pb = global::Google.ProtocolBuffers;

namespace Jewel.Net.Packet {
    #region Messages
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed partial class ItemSwitchingInfo : pb::GeneratedMessageLite<ItemSwitchingInfo, ItemSwitchingInfo.Builder> {
      private ItemSwitchingInfo() { }

      #region Sinlgeton
      /// <summary>
      /// The empty message, with every has-flag false. New builders and Clear start from it, and
      /// Builder.MergeFrom treats it as having nothing to merge.
      /// </summary>
      private static readonly ItemSwitchingInfo defaultInstance = new ItemSwitchingInfo().MakeReadOnly();
      /// <summary>
      /// Parallel to _itemSwitchingInfoFieldTags by index. The names must stay in ordinal sort
      /// order because MergeFrom looks them up with Array.BinarySearch. Uppercase sorts before
      /// lowercase ordinally, so "A", "B", "is_combine_burst" is sorted.
      /// </summary>
      private static readonly string[] _itemSwitchingInfoFieldNames = new string[] { "A", "B", "is_combine_burst" };
      /// <summary>
      /// Each tag is the field number shifted left by three, ORed with the wire type. That gives
      /// 1&lt;&lt;3|2 = 10 and 2&lt;&lt;3|2 = 18 for the length-delimited submessages, and
      /// 3&lt;&lt;3|0 = 24 for the varint bool.
      /// </summary>
      private static readonly uint[] _itemSwitchingInfoFieldTags = new uint[] { 10, 18, 24 };

      static ItemSwitchingInfo() {
        // Reading MJewel.Descriptor runs that class's static initialization before this type is
        // used. The comparison result is discarded.
        object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
      }
      
      public static ItemSwitchingInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      public override ItemSwitchingInfo DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      
      protected override ItemSwitchingInfo ThisMessage {
        get { return this; }
      }
      #endregion
      
      #region Fields
      public const int AFieldNumber = 1;
      private bool hasA;
      private global::Jewel.Net.Packet.ItemInfo a_;
      public const int BFieldNumber = 2;
      private bool hasB;
      private global::Jewel.Net.Packet.ItemInfo b_;
      public const int IsCombineBurstFieldNumber = 3;
      private bool hasIsCombineBurst;
      private bool isCombineBurst_;
      /// <summary>
      /// A value of -1 means the size has not been computed yet. CalcSerializedSize stores its sum
      /// here, and later reads return that stored value.
      /// </summary>
      private int memoizedSerializedSize = -1;
      #endregion
      
      #region Properties
      public bool HasA {
        get { return hasA; }
      }
      public global::Jewel.Net.Packet.ItemInfo A {
        // This never returns null: an unset A yields the ItemInfo default instance. Callers must
        // check HasA to tell an unset field from an empty one.
        get { return a_ ?? global::Jewel.Net.Packet.ItemInfo.DefaultInstance; }
      }

      public bool HasB {
        get { return hasB; }
      }
      public global::Jewel.Net.Packet.ItemInfo B {
        get { return b_ ?? global::Jewel.Net.Packet.ItemInfo.DefaultInstance; }
      }

      public bool HasIsCombineBurst {
        get { return hasIsCombineBurst; }
      }
      public bool IsCombineBurst {
        get { return isCombineBurst_; }
      }
      #endregion
      
      #region Lite methods
      /// <summary>
      /// No field is required, so any instance counts as complete.
      /// </summary>
      public override bool IsInitialized {
        get {
          return true;
        }
      }
      
      /// <summary>
      /// Fields are written in field-number order and only when their has-flag is set. A flag set
      /// to false is still written, while an unset flag writes nothing.
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        int size = SerializedSize;
        string[] field_names = _itemSwitchingInfoFieldNames;
        if (hasA) {
          output.WriteMessage(1, field_names[0], A);
        }

        if (hasB) {
            output.WriteMessage(2, field_names[1], B);
        }
            
        if (hasIsCombineBurst) {
          output.WriteBool(3, field_names[2], IsCombineBurst);
        }
      }
      
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          return CalcSerializedSize();
        }
      }
      
      /// <summary>
      /// Adds tag plus payload bytes for each set field. For example, with only IsCombineBurst set,
      /// the total is one byte for tag 24 plus one byte for the bool, which is 2.
      /// </summary>
      private int CalcSerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasA) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, A);
        }

        if (hasB) {
            size += pb::CodedOutputStream.ComputeMessageSize(2, B);
        }
            
        if (hasIsCombineBurst) {
          size += pb::CodedOutputStream.ComputeBoolSize(3, IsCombineBurst);
        }
        memoizedSerializedSize = size;
        return size;
      }
      
      public override int GetHashCode() {
        // XORs the type's hash with the hash of each set field. A set-false flag hashes to 0, the
        // same as an unset one, but Equals still tells them apart by the has-flags.
        int hash = GetType().GetHashCode();
        if (hasA) hash ^= A.GetHashCode();
        if (hasB) hash ^= B.GetHashCode();
        if (hasIsCombineBurst) hash ^= IsCombineBurst.GetHashCode();
        return hash;
      }
      
      public override bool Equals(object obj) {
        ItemSwitchingInfo other = obj as ItemSwitchingInfo;
        if (other == null) return false;
        // The has-flags must match first. Values are compared only when set, so two messages with
        // A unset are equal whatever their backing fields hold.
        if (hasA != other.hasA || (hasA && !a_.Equals(other.a_))) return false;
        if (hasB != other.hasB || (hasB && !b_.Equals(other.b_))) return false;
        if (hasIsCombineBurst != other.hasIsCombineBurst || (hasIsCombineBurst && !isCombineBurst_.Equals(other.isCombineBurst_))) return false;
        return true;
      }

      /// <summary>
      /// Each field is passed with its has-flag so that PrintField can decide whether to print it.
      /// The labels match the names in _itemSwitchingInfoFieldNames.
      /// </summary>
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("A", hasA, a_, writer);
        PrintField("B", hasB, b_, writer);
        PrintField("is_combine_burst", hasIsCombineBurst, isCombineBurst_, writer);
      }
      #endregion
      
      #region Static Methods
      /// <summary>
      /// Every ParseFrom overload feeds its input into a new Builder and returns the result of
      /// BuildParsed, so a parsed message never shares state with a caller's builder.
      /// </summary>
      public static ItemSwitchingInfo ParseFrom(pb::ByteString data) {
        return ((Builder)CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder)CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(byte[] data) {
        return ((Builder)CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder)CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(global::System.IO.Stream input) {
        return ((Builder)CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder)CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// The delimited form reads a length prefix before the message, which lets several messages
      /// follow one another in one stream.
      /// </summary>
      public static ItemSwitchingInfo ParseDelimitedFrom(global::System.IO.Stream input) {
        return ((Builder)CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder)CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(pb::ICodedInputStream input) {
        return ((Builder)CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static ItemSwitchingInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder)CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// Returns the same instance. Whether it may still be changed is tracked by the Builder's
      /// resultIsReadOnly flag, not by the message.
      /// </summary>
      private ItemSwitchingInfo MakeReadOnly() {
        return this;
      }
      
      public static Builder CreateBuilder() { return new Builder(); }
      /// <summary>
      /// The returned builder shares this instance until its first change, so calling ToBuilder
      /// alone copies nothing.
      /// </summary>
      public override Builder ToBuilder() { return CreateBuilder(this); }
      public override Builder CreateBuilderForType() { return new Builder(); }
      public static Builder CreateBuilder(ItemSwitchingInfo prototype) {
        return new Builder(prototype);
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class Builder : pb::GeneratedBuilderLite<ItemSwitchingInfo, Builder> {
        /// <summary>
        /// True while result is shared (the default instance, a prototype, or a message already
        /// built) and so must not be mutated in place.
        /// </summary>
        bool resultIsReadOnly;
        ItemSwitchingInfo result;
        
        public Builder() {
          result = DefaultInstance;
          resultIsReadOnly = true;
        }
        internal Builder(ItemSwitchingInfo cloneFrom) {
          result = cloneFrom;
          resultIsReadOnly = true;
        }
        
        protected override Builder ThisBuilder {
          get { return this; }
        }
        
        /// <summary>
        /// Every mutating method calls this first. On the first change it swaps the shared result
        /// for a new instance and copies the old fields in with MergeFrom. It sets resultIsReadOnly
        /// to false before that merge, so the nested PrepareBuilder call inside MergeFrom does not
        /// copy again.
        /// </summary>
        private ItemSwitchingInfo PrepareBuilder() {
          if (resultIsReadOnly) {
            ItemSwitchingInfo original = result;
            result = new ItemSwitchingInfo();
            resultIsReadOnly = false;
            MergeFrom(original);
          }
          return result;
        }
        
        public override bool IsInitialized {
          get { return result.IsInitialized; }
        }
        
        protected override ItemSwitchingInfo MessageBeingBuilt {
          get { return PrepareBuilder(); }
        }
        
        /// <summary>
        /// Only repoints the builder at the default instance, so a message built earlier keeps its
        /// fields.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }
        
        /// <summary>
        /// A shared result can be shared again without copying. A private one is copied through
        /// MergeFrom so the two builders do not mutate the same instance.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          }
          return new Builder().MergeFrom(result);
        }
        
        public override ItemSwitchingInfo DefaultInstanceForType {
          get { return global::Jewel.Net.Packet.ItemSwitchingInfo.DefaultInstance; }
        }
        
        /// <summary>
        /// Marks result as shared before returning it, so the next setter on this builder copies
        /// first and leaves the returned message unchanged.
        /// </summary>
        public override ItemSwitchingInfo BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }
        
        /// <summary>
        /// Only an ItemSwitchingInfo gets the field-wise merge below. Any other message type goes
        /// to the base class.
        /// </summary>
        public override Builder MergeFrom(pb::IMessageLite other) {
          if (other is ItemSwitchingInfo) {
            return MergeFrom((ItemSwitchingInfo) other);
          } else {
            base.MergeFrom(other);
            return this;
          }
        }
        
        public override Builder MergeFrom(ItemSwitchingInfo other) {
          // The default instance has no set fields, so returning early also avoids a needless copy
          // in PrepareBuilder.
          if (other == global::Jewel.Net.Packet.ItemSwitchingInfo.DefaultInstance) return this;
          PrepareBuilder();
          
          // Submessages are merged recursively through MergeA and MergeB, while the bool from
          // other simply overwrites the current one.
          if (other.HasA) {
            MergeA(other.A);
          }

          if (other.HasB) {
            MergeB(other.B);
          }
            
          if (other.HasIsCombineBurst) {
            IsCombineBurst = other.IsCombineBurst;
          }
          return this;
        }
        
        public override Builder MergeFrom(pb::ICodedInputStream input) {
          return MergeFrom(input, pb::ExtensionRegistry.Empty);
        }
        
        public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          PrepareBuilder();
          uint tag;
          string field_name;
          while (input.ReadTag(out tag, out field_name)) {
            // A zero tag with a name comes from input that names its fields. The binary search
            // maps the name to its tag, for example "B" to index 1 and then to tag 18. Unknown
            // names are handed to ParseUnknownField.
            if(tag == 0 && field_name != null) {
              int field_ordinal = global::System.Array.BinarySearch(_itemSwitchingInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
              if(field_ordinal >= 0)
                tag = _itemSwitchingInfoFieldTags[field_ordinal];
              else {
                ParseUnknownField(input, extensionRegistry, tag, field_name);
                continue;
              }
            }
            switch (tag) {
              case 0: {
                // A zero tag with no name to resolve it is not a valid field.
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                // An end-group tag closes this message when it is nested as a group, so reading
                // stops there and leaves the rest of the input to the caller.
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return this;
                }
                ParseUnknownField(input, extensionRegistry, tag, field_name);
                break;
              }
              case 10: {
                // Seeding the sub-builder with the current A makes a repeated occurrence of field
                // 1 merge into the earlier value instead of replacing it.
                global::Jewel.Net.Packet.ItemInfo.Builder subBuilder = global::Jewel.Net.Packet.ItemInfo.CreateBuilder();
                if (result.hasA) {
                  subBuilder.MergeFrom(A);
                }
                input.ReadMessage(subBuilder, extensionRegistry);
                A = subBuilder.BuildPartial();
                break;
              }
              case 18: {
                global::Jewel.Net.Packet.ItemInfo.Builder subBuilder = global::Jewel.Net.Packet.ItemInfo.CreateBuilder();
                if (result.hasB) {
                  subBuilder.MergeFrom(B);
                }
                input.ReadMessage(subBuilder, extensionRegistry);
                B = subBuilder.BuildPartial();
                break;
              }
              case 24: {
                // ReadBool writes the value into the field by ref, and its return value becomes
                // the has-flag.
                result.hasIsCombineBurst = input.ReadBool(ref result.isCombineBurst_);
                break;
              }
            }
          }

          // Reached when ReadTag reports no further tag.
          return this;
        }
        
        #region Properties
        public bool HasA {
          get { return result.hasA; }
        }
        public global::Jewel.Net.Packet.ItemInfo A {
          // Reads go straight to result without PrepareBuilder, so reading a property never
          // triggers a copy.
          get { return result.A; }
          set { SetA(value); }
        }

        public bool HasB {
          get { return result.hasB; }
        }

        public global::Jewel.Net.Packet.ItemInfo B {
          get { return result.B; }
          set { SetB(value); }
        }
        
        public bool HasIsCombineBurst {
          get { return result.hasIsCombineBurst; }
        }
        public bool IsCombineBurst {
          get { return result.IsCombineBurst; }
          set { SetIsCombineBurst(value); }
        }
        #endregion
        
        #region Methods
        public Builder SetA(global::Jewel.Net.Packet.ItemInfo value) {
          // Passing null throws. Use ClearA to unset the field.
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.hasA = true;
          result.a_ = value;
          return this;
        }
        public Builder SetA(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.hasA = true;
          // Stores the value built from the given builder, not the builder itself.
          result.a_ = builderForValue.Build();
          return this;
        }
        public Builder MergeA(global::Jewel.Net.Packet.ItemInfo value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          // Merges only into an existing non-default value. Otherwise the given value is adopted
          // as is; for example, with A unset, MergeA(x) leaves A equal to x.
          if (result.hasA &&
              result.a_ != global::Jewel.Net.Packet.ItemInfo.DefaultInstance) {
            result.a_ =
              global::Jewel.Net.Packet.ItemInfo.CreateBuilder(result.a_).MergeFrom(value).BuildPartial();
          } else {
            result.a_ = value;
          }
          result.hasA = true;
          return this;
        }
        public Builder ClearA() {
          PrepareBuilder();
          result.hasA = false;
          // Nulling the field makes the A getter fall back to the default instance.
          result.a_ = null;
          return this;
        }

        public Builder SetB(global::Jewel.Net.Packet.ItemInfo value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.hasB = true;
          result.b_ = value;
          return this;
        }

        public Builder SetB(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.hasB = true;
          result.b_ = builderForValue.Build();
          return this;
        }

        /// <summary>
        /// Same rule as MergeA: merge into an existing non-default B, otherwise adopt the value.
        /// </summary>
        public Builder MergeB(global::Jewel.Net.Packet.ItemInfo value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          if (result.hasB && 
              result.b_ != global::Jewel.Net.Packet.ItemInfo.DefaultInstance) {
            result.b_ = global::Jewel.Net.Packet.ItemInfo.CreateBuilder(result.b_).MergeFrom(value).BuildPartial();
          } else {
            result.b_ = value;
          }
          result.hasB = true;
          return this;
        }

        public Builder ClearB() {
          PrepareBuilder();
          result.hasB = false;
          result.b_ = null;
          return this;
        }
        
        /// <summary>
        /// Sets the has-flag even for false, so an explicit false is serialized.
        /// </summary>
        public Builder SetIsCombineBurst(bool value) {
          PrepareBuilder();
          result.hasIsCombineBurst = true;
          result.isCombineBurst_ = value;
          return this;
        }
        public Builder ClearIsCombineBurst() {
          PrepareBuilder();
          result.hasIsCombineBurst = false;
          // Resets the value to false together with the flag, so Equals and hashing treat the
          // field as never set.
          result.isCombineBurst_ = false;
          return this;
        }
        #endregion
      }
      #endregion
      
    }
    #endregion
}
