/*
 * Defines an immutable protocol-buffer-lite message holding an optional error code, an optional
 * boolean flag and a repeated list of op codes, plus its mutable Builder. Messages are created
 * through the Builder. Its setters, merges and parsing write into a private result that is copied
 * on the first write, and building freezes that result so the returned message does not change
 * afterwards. Serialization emits only fields whose has-flag is set, and the encoded size is
 * computed once and cached. Parsing reads tags in a loop and, when the stream names a field
 * instead of numbering it, maps the name to a tag first.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;

namespace Jewel {
namespace Net {
namespace Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class ErrorInfo : pb::GeneratedMessageLite<ErrorInfo, ErrorInfo.Builder> {
    private ErrorInfo() { }
    /// <summary>
    /// A single frozen empty instance shared by every new Builder; merge code compares against it
    /// by reference to skip no-op merges.
    /// </summary>
    private static readonly ErrorInfo defaultInstance = new ErrorInfo().MakeReadOnly();
    /// <summary>
    /// The names are in ordinal sorted order because parsing binary-searches them, and the tags
    /// below are index-aligned with them: "re_request_code" at index 1 maps to tag 24 (field 3,
    /// varint) and "use_re_request" at index 2 to tag 16 (field 2). Adding a field means inserting
    /// into both arrays at the same sorted position.
    /// </summary>
    private static readonly string[] _errorInfoFieldNames = new string[] { "error_code", "re_request_code", "use_re_request" };
    private static readonly uint[] _errorInfoFieldTags = new uint[] { 8, 24, 16 };
    
    static ErrorInfo() {
      // Reading MJewel.Descriptor makes that type's static initialization run before this message
      // is used; the comparison result itself is discarded.
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }
    
    public static ErrorInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ErrorInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override ErrorInfo ThisMessage {
      get { return this; }
    }
    
    public const int ErrorCodeFieldNumber = 1;
    private bool hasErrorCode;
    /// <summary>
    /// Holds kOK while unset; HasErrorCode is what tells an unset code apart from an explicitly set
    /// kOK.
    /// </summary>
    private ErrorCodes errorCode_ = ErrorCodes.kOK;
    public bool HasErrorCode {
      get { return hasErrorCode; }
    }
    public ErrorCodes ErrorCode {
      get { return errorCode_; }
    }

    public const int UseReRequestFieldNumber = 2;
    private bool hasUseReRequest;
    private bool useReRequest_;
    public bool HasUseReRequest {
      get { return hasUseReRequest; }
    }
    public bool UseReRequest {
      get { return useReRequest_; }
    }

    public const int ReRequestCodeFieldNumber = 3;
    /// <summary>
    /// Stays mutable while a Builder owns this instance and is frozen by MakeReadOnly when the
    /// message is built; the public getter below wraps it read-only as well.
    /// </summary>
    private pbc::PopsicleList<global::Jewel.Net.Packet.OpCodes> reRequestCode_ = new pbc::PopsicleList<global::Jewel.Net.Packet.OpCodes>();
    public scg::IList<global::Jewel.Net.Packet.OpCodes> ReRequestCodeList {
      get { return pbc::Lists.AsReadOnly(reRequestCode_); }
    }
    public int ReRequestCodeCount {
      get { return reRequestCode_.Count; }
    }
    public global::Jewel.Net.Packet.OpCodes GetReRequestCode(int index) {
      return reRequestCode_[index];
    }

    public override bool IsInitialized {
      get {
        // No field is required, so every instance counts as initialized, including an empty one.
        return true;
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      // field_names is indexed by position in the sorted name array, not by field number, which is
      // why field 2 uses index 2 and field 3 uses index 1.
      string[] field_names = _errorInfoFieldNames;
      if (hasErrorCode) {
        output.WriteEnum(1, field_names[0], (int) ErrorCode, ErrorCode);
      }
      if (hasUseReRequest) {
        output.WriteBool(2, field_names[2], UseReRequest);
      }
      if (reRequestCode_.Count > 0) {
        // Elements are written unpacked, each with its own tag, which matches the
        // one-byte-per-element tag cost counted in CalcSerializedSize.
        output.WriteEnumArray(3, field_names[1], reRequestCode_);
      }
    }
    
    /// <summary>
    /// -1 means "not yet computed". Once a size is stored it is returned unchanged, so the fields
    /// must not change after the first size query.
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
      if (hasErrorCode) {
        // The computed size includes the one-byte tag for field 1 as well as the varint value.
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) ErrorCode);
      }
      if (hasUseReRequest) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, UseReRequest);
      }
      {
        int dataSize = 0;
        if (reRequestCode_.Count > 0) {
          foreach (global::Jewel.Net.Packet.OpCodes element in reRequestCode_) {
            // Only value bytes are counted here; the per-element tag bytes are added below.
            // Example: two codes whose values are below 128 take 1 byte each, plus a 1-byte tag 24
            // each, giving 4 bytes.
            dataSize += pb::CodedOutputStream.ComputeEnumSizeNoTag((int) element);
          }
          size += dataSize;
          size += 1 * reRequestCode_.Count;
        }
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasErrorCode) hash ^= errorCode_.GetHashCode();
      if (hasUseReRequest) hash ^= useReRequest_.GetHashCode();
      // XOR over the list ignores order, and equal pairs cancel, so [A, A] hashes like an empty
      // list. Equals is stricter than this, so equal messages still hash alike.
      foreach(global::Jewel.Net.Packet.OpCodes i in reRequestCode_)
        hash ^= i.GetHashCode();
      return hash;
    }
    
    public override bool Equals(object obj) {
      ErrorInfo other = obj as ErrorInfo;
      if (other == null) return false;
      // An unset field matches only another unset field; values are compared only when both sides
      // have the field set.
      if (hasErrorCode != other.hasErrorCode || (hasErrorCode && !errorCode_.Equals(other.errorCode_))) return false;
      if (hasUseReRequest != other.hasUseReRequest || (hasUseReRequest && !useReRequest_.Equals(other.useReRequest_))) return false;
      // Lists are equal only with the same length and the same elements in the same order.
      if(reRequestCode_.Count != other.reRequestCode_.Count) return false;
      for(int ix=0; ix < reRequestCode_.Count; ix++)
        if(!reRequestCode_[ix].Equals(other.reRequestCode_[ix])) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("error_code", hasErrorCode, errorCode_, writer);
      PrintField("use_re_request", hasUseReRequest, useReRequest_, writer);
      PrintField("re_request_code", reRequestCode_, writer);
    }
    /// <summary>Parsed Messages</summary>
    public static ErrorInfo ParseFrom(pb::ByteString data) {
      // Each ParseFrom and ParseDelimitedFrom overload creates a fresh Builder, merges the given
      // input into it and returns BuildParsed's result.
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ErrorInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ErrorInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ErrorInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    private ErrorInfo MakeReadOnly() {
      // Freezes the list so that later Builder edits cannot reach this message; it returns this so
      // that it can be chained in the static initializer.
      reRequestCode_.MakeReadOnly();
      return this;
    }
    
    /// <summary>Builder Pattern</summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ErrorInfo prototype) {
      return new Builder(prototype);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed partial class Builder : pb::GeneratedBuilderLite<ErrorInfo, Builder> {
      /// <summary>
      /// True while result is shared (the default instance, a prototype or an already built
      /// message); any write must then copy it first via PrepareBuilder.
      /// </summary>
      private bool resultIsReadOnly;
      private ErrorInfo result;
      
      public Builder() {
        result = ErrorInfo.DefaultInstance;
        resultIsReadOnly = true;
      }
      /// <summary>
      /// Shares the prototype without copying it; the copy is deferred to the first write.
      /// </summary>
      internal Builder(ErrorInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
    
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      private ErrorInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          // Copy-on-write: a fresh instance is filled by merging the shared one. Example: for a
          // builder made from a message with codes [A], a first AddReRequestCode(B) copies [A]
          // into a new list and then appends B, leaving the original message at [A].
          ErrorInfo original = result;
          result = new ErrorInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override ErrorInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      public override Builder Clear() {
        // Drops any edits by pointing back at the shared default, with no allocation.
        result = ErrorInfo.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      public override Builder Clone() {
        // A read-only result can be shared by both builders, but a mutable one is merged into a
        // new Builder so that the two do not share one list.
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override ErrorInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.ErrorInfo.DefaultInstance; }
      }
      
      public override ErrorInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        // Flipping back to read-only makes the next edit copy again instead of altering the
        // message just returned.
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ErrorInfo) {
          return MergeFrom((ErrorInfo) other);
        } else {
          // Messages of other types are handed to the base class's MergeFrom.
          base.MergeFrom(other);
          return this;
        }
      }
      
      public override Builder MergeFrom(ErrorInfo other) {
        // Merging the shared empty instance would change nothing, so it returns early without
        // forcing a copy.
        if (other == global::Jewel.Net.Packet.ErrorInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasErrorCode) {
          ErrorCode = other.ErrorCode;
        }
        if (other.HasUseReRequest) {
          UseReRequest = other.UseReRequest;
        }
        if (other.reRequestCode_.Count != 0) {
          // Scalar fields are overwritten only when set on other, while the list is appended
          // rather than replaced: [A] merged with [B, C] gives [A, B, C].
          result.reRequestCode_.Add(other.reRequestCode_);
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
          
          if(tag == 0 && field_name != null) {
            // A zero tag with a name means the stream identified the field by name; the sorted
            // name array is binary-searched and the matching tag substituted, while unknown names
            // are passed to ParseUnknownField and skipped.
            int field_ordinal = global::System.Array.BinarySearch(_errorInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _errorInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag without a field name is not a valid field, so parsing stops with an
              // exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is nested inside a group, returning
              // before reading further.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              object unknown;
              // The has-flag is set only when ReadEnum reports success; otherwise errorCode_ keeps
              // its previous value.
              if(input.ReadEnum(ref result.errorCode_, out unknown)) {
                result.hasErrorCode = true;
              }
              break;
            }
            case 16: {
              result.hasUseReRequest = input.ReadBool(ref result.useReRequest_);
              break;
            }
            // 24 is one unpacked element (field 3, varint) and 26 is field 3 with the
            // length-delimited wire type, that is, a packed run; both append to the list.
            case 24:
            case 26: {
              scg::ICollection<object> unknownItems;
              input.ReadEnumArray(tag, field_name, result.reRequestCode_, out unknownItems);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public bool HasErrorCode {
        get { return result.hasErrorCode; }
      }
      public global::Jewel.Net.Packet.ErrorCodes ErrorCode {
        get { return result.ErrorCode; }
        set { SetErrorCode(value); }
      }
      public Builder SetErrorCode(global::Jewel.Net.Packet.ErrorCodes value) {
        PrepareBuilder();
        result.hasErrorCode = true;
        result.errorCode_ = value;
        return this;
      }
      public Builder ClearErrorCode() {
        PrepareBuilder();
        result.hasErrorCode = false;
        // Clearing restores both the has-flag and the kOK default used by a fresh instance.
        result.errorCode_ = ErrorCodes.kOK;
        return this;
      }
      
      public bool HasUseReRequest {
        get { return result.hasUseReRequest; }
      }
      public bool UseReRequest {
        get { return result.UseReRequest; }
        set { SetUseReRequest(value); }
      }
      public Builder SetUseReRequest(bool value) {
        PrepareBuilder();
        result.hasUseReRequest = true;
        result.useReRequest_ = value;
        return this;
      }
      public Builder ClearUseReRequest() {
        PrepareBuilder();
        result.hasUseReRequest = false;
        result.useReRequest_ = false;
        return this;
      }
      
      public pbc::IPopsicleList<global::Jewel.Net.Packet.OpCodes> ReRequestCodeList {
        // Returns the live mutable list after ensuring a private copy, so edits made through it go
        // directly into the message being built.
        get { return PrepareBuilder().reRequestCode_; }
      }
      public int ReRequestCodeCount {
        get { return result.ReRequestCodeCount; }
      }
      public global::Jewel.Net.Packet.OpCodes GetReRequestCode(int index) {
        return result.GetReRequestCode(index);
      }
      public Builder SetReRequestCode(int index, global::Jewel.Net.Packet.OpCodes value) {
        PrepareBuilder();
        // The index must lie within 0 to ReRequestCodeCount minus 1.
        result.reRequestCode_[index] = value;
        return this;
      }
      public Builder AddReRequestCode(global::Jewel.Net.Packet.OpCodes value) {
        PrepareBuilder();
        result.reRequestCode_.Add(value);
        return this;
      }
      public Builder AddRangeReRequestCode(scg::IEnumerable<global::Jewel.Net.Packet.OpCodes> values) {
        PrepareBuilder();
        // Appends all the values after the existing entries and does not replace them.
        result.reRequestCode_.Add(values);
        return this;
      }
      public Builder ClearReRequestCode() {
        PrepareBuilder();
        result.reRequestCode_.Clear();
        return this;
      }
    }
  }
  
}
}
}
