/*
 * Defines the message that names the winning participant, held as protocol buffer field 1, a
 * string. Instances are read-only from outside: changes go through the nested Builder, which
 * copies a shared instance into a private one before the first edit and returns it from
 * BuildPartial. Parsing reads tags in a loop inside Builder.MergeFrom, and serialization,
 * equality, hashing and merging consider the string only when its has-flag is set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Jewel.Net.Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ResultInfo : pb::GeneratedMessageLite<ResultInfo, ResultInfo.Builder> {
    /// <summary>
    /// Empty shared instance with no winner set; fresh Builders point at it until their first
    /// change.
    /// </summary>
    private static readonly ResultInfo defaultInstance = new ResultInfo().MakeReadOnly();
    /// <summary>
    /// Name and tag arrays are parallel and the name list is kept sorted so MergeFrom can
    /// binary-search it by field name.
    /// </summary>
    private static readonly string[] _resultInfoFieldNames = new string[] { "winner_participant_id" };
    /// <summary>
    /// Tag 10 is field number 1 shifted left by three plus wire type 2, the length-delimited type
    /// used for strings.
    /// </summary>
    private static readonly uint[] _resultInfoFieldTags = new uint[] { 10 };

    private ResultInfo() { }

    public static ResultInfo DefaultInstance {
      get { return defaultInstance; }
    }

    public override ResultInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override ResultInfo ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Reads MJewel.Descriptor only to make that type's static initialization run first; the
    /// comparison result is unused.
    /// </summary>
    static ResultInfo() {
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }

    public const int WinnerParticipantIdFieldNumber = 1;
    private bool hasWinnerParticipantId;
    /// <summary>
    /// Starts as the empty string, so reading WinnerParticipantId never returns null;
    /// HasWinnerParticipantId tells an explicitly set empty string from an unset one.
    /// </summary>
    private string winnerParticipantId_ = "";
    public bool HasWinnerParticipantId {
      get { return hasWinnerParticipantId; }
    }
    public string WinnerParticipantId {
      get { return winnerParticipantId_; }
    }
    
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    private int memoizedSerializedSize = -1;
    
    /// <summary>
    /// Writes the string only when its has-flag is set, so an unset message serializes to zero
    /// bytes.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _resultInfoFieldNames;
      if (hasWinnerParticipantId) {
        output.WriteString(1, field_names[0], WinnerParticipantId);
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
    /// The size is cached in memoizedSerializedSize after the first call; for example "p1" costs
    /// one tag byte, one length byte and two UTF-8 bytes, 4 in total.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasWinnerParticipantId) {
        size += pb::CodedOutputStream.ComputeStringSize(1, WinnerParticipantId);
      }
      memoizedSerializedSize = size;
      return size;
    }
    
    /// <summary>
    /// XORs the string's hash into the type's hash only when the field is present, so every message
    /// without a winner hashes the same.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasWinnerParticipantId) hash ^= winnerParticipantId_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Equal only if both have the same presence and, when present, the same string by
    /// String.Equals, which compares ordinally and is case-sensitive.
    /// </summary>
    public override bool Equals(object obj) {
      ResultInfo other = obj as ResultInfo;
      if ((object) other == null) return false;
      if (hasWinnerParticipantId != other.hasWinnerParticipantId || (hasWinnerParticipantId && !winnerParticipantId_.Equals(other.winnerParticipantId_))) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("winner_participant_id", hasWinnerParticipantId, winnerParticipantId_, writer);
    }
    
    /// <summary>
    /// Every ParseFrom and ParseDelimitedFrom overload fills a fresh Builder from the input and
    /// returns its built message.
    /// </summary>
    public static ResultInfo ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ResultInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ResultInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ResultInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ResultInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ResultInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ResultInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ResultInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ResultInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ResultInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the same instance; whether it may still change is tracked only by the Builder's
    /// resultIsReadOnly flag.
    /// </summary>
    private ResultInfo MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ResultInfo prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<ResultInfo, Builder> {
      /// <summary>
      /// True while result may be seen elsewhere (default instance, prototype or already-built
      /// message), so it must be copied before editing.
      /// </summary>
      private bool resultIsReadOnly;
      private ResultInfo result;
      
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(ResultInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// On the first change, swaps the shared result for a new instance and copies the present
      /// field into it; the flag is cleared before MergeFrom so that MergeFrom's own PrepareBuilder
      /// call does not copy again.
      /// </summary>
      private ResultInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          ResultInfo original = result;
          result = new ResultInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override ResultInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Resets by pointing back at the default instance, so messages already built from this
      /// builder are not changed.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A shared result may stay shared by the clone; a private one is copied so the two builders
      /// never edit the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override ResultInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.ResultInfo.DefaultInstance; }
      }
      /// <summary>
      /// Hands out result and marks it shared, so the next setter on this builder starts a new
      /// copy.
      /// </summary>
      public override ResultInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ResultInfo) {
          return MergeFrom((ResultInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// The winner is copied only when other has it set, so merging a message without a winner
      /// keeps the current value.
      /// </summary>
      public override Builder MergeFrom(ResultInfo other) {
        if (other == global::Jewel.Net.Packet.ResultInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasWinnerParticipantId) {
          WinnerParticipantId = other.WinnerParticipantId;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Loops over tags until the input ends or an end-group tag is met; unmatched tags go to
      /// ParseUnknownField, and a repeated winner field leaves the last value read.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // When the reader reports a field by name with tag 0, the name is looked up in the
          // sorted name array and replaced by its tag; names not found are handed to
          // ParseUnknownField.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_resultInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _resultInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag left after name lookup is not a valid field and makes parsing throw.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag closes this message when it is nested as a group and stops the
              // loop.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // The read result sets the has-flag, and the string is stored directly in the
              // instance PrepareBuilder made private.
              result.hasWinnerParticipantId = input.ReadString(ref result.winnerParticipantId_);
              break;
            }
          }
        }
        
        
        return this;
      }
      
      
      public bool HasWinnerParticipantId {
        get { return result.hasWinnerParticipantId; }
      }
      public string WinnerParticipantId {
        get { return result.WinnerParticipantId; }
        set { SetWinnerParticipantId(value); }
      }
      /// <summary>
      /// A null value throws before the builder changes; to remove the winner,
      /// ClearWinnerParticipantId is used instead.
      /// </summary>
      public Builder SetWinnerParticipantId(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasWinnerParticipantId = true;
        result.winnerParticipantId_ = value;
        return this;
      }
      /// <summary>
      /// Clears the has-flag and restores the empty string, so the field is no longer written,
      /// compared or hashed.
      /// </summary>
      public Builder ClearWinnerParticipantId() {
        PrepareBuilder();
        result.hasWinnerParticipantId = false;
        result.winnerParticipantId_ = "";
        return this;
      }
    }
  }
  
}

#endregion Designer generated code
