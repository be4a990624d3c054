/*
 * Defines an immutable protocol-buffer-lite message with a single optional boolean field (field
 * 1), together with its Builder. The Builder shares the default or prototype instance until the
 * first write, then copies it into a private result. Building marks that result read-only again so
 * that later edits copy afresh. Serialization writes the field only when its has-flag is set, the
 * encoded size is cached after the first calculation, and parsing maps tags or field names to that
 * one field while skipping anything else.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;

namespace Jewel {
namespace Net {
namespace Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class RematchingInfo : pb::GeneratedMessageLite<RematchingInfo, RematchingInfo.Builder> {
    private RematchingInfo() { }
    /// <summary>
    /// A shared frozen empty instance; new Builders start from it and MergeFrom skips it by
    /// reference.
    /// </summary>
    private static readonly RematchingInfo defaultInstance = new RematchingInfo().MakeReadOnly();
    /// <summary>
    /// The name array must stay in ordinal sorted order for the binary search in MergeFrom, and the
    /// tag array is index-aligned with it; tag 8 is field 1 with the varint wire type.
    /// </summary>
    private static readonly string[] _rematchingInfoFieldNames = new string[] { "accept_rematching" };
    private static readonly uint[] _rematchingInfoFieldTags = new uint[] { 8 };
    
    static RematchingInfo() {
      // Touching MJewel.Descriptor makes that type's static initialization run first; the
      // comparison result is unused.
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }
    
    public static RematchingInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override RematchingInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override RematchingInfo ThisMessage {
      get { return this; }
    }
    
    public const int AcceptRematchingFieldNumber = 1;
    private bool hasAcceptRematching;
    /// <summary>
    /// Defaults to false while unset; HasAcceptRematching separates an explicit false from an
    /// absent field.
    /// </summary>
    private bool acceptRematching_;
    public bool HasAcceptRematching {
      get { return hasAcceptRematching; }
    }
    public bool AcceptRematching {
      get { return acceptRematching_; }
    }

    public override bool IsInitialized {
      get {
        // No field is required, so even an empty message reports as initialized.
        return true;
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _rematchingInfoFieldNames;
      if (hasAcceptRematching) {
        // Nothing is emitted when the flag is unset, so an empty message encodes to zero bytes.
        output.WriteBool(1, field_names[0], AcceptRematching);
      }
    }
    
    /// <summary>
    /// -1 marks the size as not yet computed; after the first calculation the stored value is
    /// returned as it is.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasAcceptRematching) {
        // When set, the field costs 2 bytes, a one-byte tag 8 plus a one-byte varint for true or
        // false; otherwise the total stays 0.
        size += pb::CodedOutputStream.ComputeBoolSize(1, AcceptRematching);
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override int GetHashCode() {
      // The bool's hash is mixed in only when set, so unset messages hash to the type's hash
      // alone.
      int hash = GetType().GetHashCode();
      if (hasAcceptRematching) hash ^= acceptRematching_.GetHashCode();
      return hash;
    }
    
    public override bool Equals(object obj) {
      RematchingInfo other = obj as RematchingInfo;
      if (other == null) return false;
      // Has-flags must match, and values are compared only when both sides are set.
      if (hasAcceptRematching != other.hasAcceptRematching || (hasAcceptRematching && !acceptRematching_.Equals(other.acceptRematching_))) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("accept_rematching", hasAcceptRematching, acceptRematching_, writer);
    }
    /// <summary>Parsed Messages</summary>
    public static RematchingInfo ParseFrom(pb::ByteString data) {
      // Each ParseFrom and ParseDelimitedFrom overload runs a fresh Builder over the input and
      // returns BuildParsed's result.
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    public static RematchingInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static RematchingInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static RematchingInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    private RematchingInfo MakeReadOnly() {
      // There is no list to freeze, so making the message read-only needs no work beyond returning
      // it.
      return this;
    }
    
    /// <summary>Builder Pattern</summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(RematchingInfo prototype) {
      return new Builder(prototype);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed partial class Builder : pb::GeneratedBuilderLite<RematchingInfo, Builder> {
      /// <summary>
      /// True while result is shared with the default instance, a prototype or a built message;
      /// writes must copy it first.
      /// </summary>
      private bool resultIsReadOnly;
      private RematchingInfo result;
      
      public Builder() {
        result = RematchingInfo.DefaultInstance;
        resultIsReadOnly = true;
      }
      /// <summary>
      /// Keeps a reference to the prototype; copying is deferred until a setter or merge calls
      /// PrepareBuilder.
      /// </summary>
      internal Builder(RematchingInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
    
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      private RematchingInfo PrepareBuilder() {
        // Copy-on-write: a fresh instance is filled by merging the shared one, so the message
        // handed in or built earlier is never modified.
        if (resultIsReadOnly) {
          RematchingInfo original = result;
          result = new RematchingInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override RematchingInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      public override Builder Clear() {
        // Discards edits by pointing back at the shared default instance.
        result = RematchingInfo.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      public override Builder Clone() {
        // A read-only result can be shared directly, while a mutable one is merged into a new
        // Builder so the clones stay independent.
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override RematchingInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.RematchingInfo.DefaultInstance; }
      }
      
      public override RematchingInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        // Marking the result read-only makes the next edit copy again instead of changing the
        // returned message.
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is RematchingInfo) {
          return MergeFrom((RematchingInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      public override Builder MergeFrom(RematchingInfo other) {
        // Merging the default instance is a no-op, so the builder returns without copying.
        if (other == global::Jewel.Net.Packet.RematchingInfo.DefaultInstance) return this;
        PrepareBuilder();
        // The value is overwritten only when other has the field set; an unset field in other
        // leaves the current value.
        if (other.HasAcceptRematching) {
          AcceptRematching = other.AcceptRematching;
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
          
          // A zero tag with a name means the stream keyed the field by name; a binary search maps
          // it to tag 8, and unknown names go to ParseUnknownField.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_rematchingInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _rematchingInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag with no name is not a valid field, so parsing is aborted.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is nested in a group.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // The has-flag takes ReadBool's result, so it is set only when a value was actually
              // read.
              result.hasAcceptRematching = input.ReadBool(ref result.acceptRematching_);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public bool HasAcceptRematching {
        get { return result.hasAcceptRematching; }
      }
      public bool AcceptRematching {
        get { return result.AcceptRematching; }
        set { SetAcceptRematching(value); }
      }
      /// <summary>
      /// Setting the value also sets the has-flag, so even false is written when serialized.
      /// </summary>
      public Builder SetAcceptRematching(bool value) {
        PrepareBuilder();
        result.hasAcceptRematching = true;
        result.acceptRematching_ = value;
        return this;
      }
      public Builder ClearAcceptRematching() {
        PrepareBuilder();
        result.hasAcceptRematching = false;
        // Clearing resets both the flag and the stored value to the unset defaults.
        result.acceptRematching_ = false;
        return this;
      }
    }
  }
  
}
}
}
