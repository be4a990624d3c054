/*
 * Defines the message that reports a finished game's totals (score, HP, gem count) and an
 * early-stop flag, stored as protocol buffer fields 1, 2, 3 and 5. Instances are immutable from
 * outside; every value is set through the nested Builder, which copies an existing message into a
 * private mutable instance before its first change and hands it back from BuildPartial. Parsing
 * goes through a fresh Builder, whose MergeFrom loop reads tags from the input and fills the
 * instance fields directly. Each field keeps a has-flag beside its value, and serialization,
 * equality, hashing and merging all look only at fields whose flag is set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Jewel.Net.Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class FinishGameInfo : pb::GeneratedMessageLite<FinishGameInfo, FinishGameInfo.Builder> {
    /// <summary>
    /// Shared empty message with no has-flag set; new Builders start from it, and merging it into a
    /// builder is skipped.
    /// </summary>
    private static readonly FinishGameInfo defaultInstance = new FinishGameInfo().MakeReadOnly();
    /// <summary>
    /// Names are in ordinal sort order so MergeFrom can binary-search them, and each entry lines up
    /// with the tag at the same index in the tag array below.
    /// </summary>
    private static readonly string[] _finishGameInfoFieldNames = new string[] { "early_stop", "total_gem_count", "total_hp", "total_score" };
    /// <summary>
    /// Each tag is the field number shifted left by three, plus the wire type (0 for varint): field
    /// 1 gives 8, field 3 gives 24, field 5 gives 40.
    /// </summary>
    private static readonly uint[] _finishGameInfoFieldTags = new uint[] { 40, 24, 16, 8 };

    private FinishGameInfo() { }

    public static FinishGameInfo DefaultInstance {
      get { return defaultInstance; }
    }

    public override FinishGameInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override FinishGameInfo ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Reads MJewel.Descriptor and discards the result, which makes that type's static
    /// initialization run before this message is used.
    /// </summary>
    static FinishGameInfo() {
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }

    public const int TotalScoreFieldNumber = 1;
    /// <summary>
    /// The has-flag, not the value, records whether the field is present; a TotalScore of 0 that
    /// was explicitly set is still written and compared, while an unset one reads as 0 but is
    /// skipped.
    /// </summary>
    private bool hasTotalScore;
    private int totalScore_;
    public bool HasTotalScore {
      get { return hasTotalScore; }
    }
    public int TotalScore {
      get { return totalScore_; }
    }
    
    public const int TotalHpFieldNumber = 2;
    private bool hasTotalHp;
    private int totalHp_;
    public bool HasTotalHp {
      get { return hasTotalHp; }
    }
    public int TotalHp {
      get { return totalHp_; }
    }
    
    public const int TotalGemCountFieldNumber = 3;
    private bool hasTotalGemCount;
    private int totalGemCount_;
    public bool HasTotalGemCount {
      get { return hasTotalGemCount; }
    }
    public int TotalGemCount {
      get { return totalGemCount_; }
    }
    
    public const int EarlyStopFieldNumber = 5;
    private bool hasEarlyStop;
    private bool earlyStop_;
    public bool HasEarlyStop {
      get { return hasEarlyStop; }
    }
    public bool EarlyStop {
      get { return earlyStop_; }
    }
    
    /// <summary>
    /// Always true, so building or parsing this message never fails for a missing field.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    /// <summary>
    /// -1 marks the size as not yet computed; after the first computation the cached value is
    /// returned.
    /// </summary>
    private int memoizedSerializedSize = -1;
    
    /// <summary>
    /// Fields are written in field-number order; because the name array is sorted by name,
    /// total_score sits at index 3 and early_stop at index 0.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _finishGameInfoFieldNames;
      if (hasTotalScore) {
        output.WriteInt32(1, field_names[3], TotalScore);
      }
      if (hasTotalHp) {
        output.WriteInt32(2, field_names[2], TotalHp);
      }
      if (hasTotalGemCount) {
        output.WriteInt32(3, field_names[1], TotalGemCount);
      }
      if (hasEarlyStop) {
        output.WriteBool(5, field_names[0], EarlyStop);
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
    /// Adds the tag and value bytes of each present field; for example TotalScore = 300 costs one
    /// tag byte plus a two-byte varint, 3 bytes in total, and a negative int32 is encoded as a
    /// ten-byte varint.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasTotalScore) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, TotalScore);
      }
      if (hasTotalHp) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, TotalHp);
      }
      if (hasTotalGemCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, TotalGemCount);
      }
      if (hasEarlyStop) {
        // A bool is always one tag byte plus one value byte, so a set EarlyStop adds 2 bytes.
        size += pb::CodedOutputStream.ComputeBoolSize(5, EarlyStop);
      }
      memoizedSerializedSize = size;
      return size;
    }
    
    /// <summary>
    /// Starts from the type's hash and XORs in each present value; since an int hashes to itself,
    /// TotalScore = 5 and TotalHp = 5 cancel and the result equals the type hash alone.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasTotalScore) hash ^= totalScore_.GetHashCode();
      if (hasTotalHp) hash ^= totalHp_.GetHashCode();
      if (hasTotalGemCount) hash ^= totalGemCount_.GetHashCode();
      if (hasEarlyStop) hash ^= earlyStop_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Two messages are equal only when every field has the same presence and, where present, the
    /// same value; a field set to 0 differs from one never set.
    /// </summary>
    public override bool Equals(object obj) {
      FinishGameInfo other = obj as FinishGameInfo;
      if ((object) other == null) return false;
      if (hasTotalScore != other.hasTotalScore || (hasTotalScore && !totalScore_.Equals(other.totalScore_))) return false;
      if (hasTotalHp != other.hasTotalHp || (hasTotalHp && !totalHp_.Equals(other.totalHp_))) return false;
      if (hasTotalGemCount != other.hasTotalGemCount || (hasTotalGemCount && !totalGemCount_.Equals(other.totalGemCount_))) return false;
      if (hasEarlyStop != other.hasEarlyStop || (hasEarlyStop && !earlyStop_.Equals(other.earlyStop_))) return false;
      return true;
    }
    
    /// <summary>
    /// Passes each field's presence flag along with its name and value to PrintField.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("total_score", hasTotalScore, totalScore_, writer);
      PrintField("total_hp", hasTotalHp, totalHp_, writer);
      PrintField("total_gem_count", hasTotalGemCount, totalGemCount_, writer);
      PrintField("early_stop", hasEarlyStop, earlyStop_, writer);
    }
    
    /// <summary>
    /// Each overload merges the input into a new Builder and returns the built message.
    /// </summary>
    public static FinishGameInfo ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Expects the message to be preceded by its length as a varint, so several messages can be
    /// read one after another from one stream.
    /// </summary>
    public static FinishGameInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static FinishGameInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static FinishGameInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the same instance; read-only state is tracked only by the Builder's resultIsReadOnly
    /// flag.
    /// </summary>
    private FinishGameInfo MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(FinishGameInfo prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<FinishGameInfo, Builder> {
      /// <summary>
      /// When true, result may be shared with other code (the default instance, a prototype or a
      /// built message) and must be copied before any change.
      /// </summary>
      private bool resultIsReadOnly;
      private FinishGameInfo result;
      
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      /// <summary>
      /// Shares the given message without copying it; the first change made through this builder
      /// triggers the copy in PrepareBuilder.
      /// </summary>
      internal Builder(FinishGameInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step: if result is shared, replaces it with a new instance and copies the
      /// present fields into it. The flag is cleared before MergeFrom runs because MergeFrom itself
      /// calls PrepareBuilder, which would otherwise copy again.
      /// </summary>
      private FinishGameInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          FinishGameInfo original = result;
          result = new FinishGameInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override FinishGameInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Goes back to the shared default instance rather than clearing fields in place, so a
      /// message already returned by BuildPartial is left unchanged.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A shared result can be shared again by the clone; a private one is copied, so the two
      /// builders never change the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override FinishGameInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.FinishGameInfo.DefaultInstance; }
      }
      /// <summary>
      /// Marks result as shared and returns it, so any later setter on this builder works on a
      /// fresh copy and the returned message stays fixed.
      /// </summary>
      public override FinishGameInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Messages of another type are handed to the base class's MergeFrom.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is FinishGameInfo) {
          return MergeFrom((FinishGameInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Only fields present in other overwrite this builder's values; fields absent in other keep
      /// their current values.
      /// </summary>
      public override Builder MergeFrom(FinishGameInfo other) {
        if (other == global::Jewel.Net.Packet.FinishGameInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasTotalScore) {
          TotalScore = other.TotalScore;
        }
        if (other.HasTotalHp) {
          TotalHp = other.TotalHp;
        }
        if (other.HasTotalGemCount) {
          TotalGemCount = other.TotalGemCount;
        }
        if (other.HasEarlyStop) {
          EarlyStop = other.EarlyStop;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the input ends or an end-group tag appears; fields with unknown tags are
      /// passed to ParseUnknownField, and a field seen twice keeps its last value.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // A tag of 0 with a name means the reader identified the field by name; the name is
          // mapped to its binary tag through the parallel arrays, e.g. "total_hp" is found at
          // index 2, which gives tag 16.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_finishGameInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _finishGameInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag that could not be mapped from a name is invalid input and stops parsing
              // with an exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is read as a group inside another
              // message, and is not consumed as a field.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // The read result becomes the has-flag, and the value is written straight into the
              // instance that PrepareBuilder made private.
              result.hasTotalScore = input.ReadInt32(ref result.totalScore_);
              break;
            }
            case 16: {
              result.hasTotalHp = input.ReadInt32(ref result.totalHp_);
              break;
            }
            case 24: {
              result.hasTotalGemCount = input.ReadInt32(ref result.totalGemCount_);
              break;
            }
            case 40: {
              result.hasEarlyStop = input.ReadBool(ref result.earlyStop_);
              break;
            }
          }
        }
        
        
        return this;
      }
      
      
      public bool HasTotalScore {
        get { return result.hasTotalScore; }
      }
      public int TotalScore {
        get { return result.TotalScore; }
        set { SetTotalScore(value); }
      }
      /// <summary>
      /// Setters make result private first, then set the value together with its has-flag, and
      /// return the builder so calls can be chained.
      /// </summary>
      public Builder SetTotalScore(int value) {
        PrepareBuilder();
        result.hasTotalScore = true;
        result.totalScore_ = value;
        return this;
      }
      /// <summary>
      /// Clearing drops the has-flag and resets the value to its default, so the field is no longer
      /// written or compared.
      /// </summary>
      public Builder ClearTotalScore() {
        PrepareBuilder();
        result.hasTotalScore = false;
        result.totalScore_ = 0;
        return this;
      }
      
      public bool HasTotalHp {
        get { return result.hasTotalHp; }
      }
      public int TotalHp {
        get { return result.TotalHp; }
        set { SetTotalHp(value); }
      }
      public Builder SetTotalHp(int value) {
        PrepareBuilder();
        result.hasTotalHp = true;
        result.totalHp_ = value;
        return this;
      }
      public Builder ClearTotalHp() {
        PrepareBuilder();
        result.hasTotalHp = false;
        result.totalHp_ = 0;
        return this;
      }
      
      public bool HasTotalGemCount {
        get { return result.hasTotalGemCount; }
      }
      public int TotalGemCount {
        get { return result.TotalGemCount; }
        set { SetTotalGemCount(value); }
      }
      public Builder SetTotalGemCount(int value) {
        PrepareBuilder();
        result.hasTotalGemCount = true;
        result.totalGemCount_ = value;
        return this;
      }
      public Builder ClearTotalGemCount() {
        PrepareBuilder();
        result.hasTotalGemCount = false;
        result.totalGemCount_ = 0;
        return this;
      }
      
      public bool HasEarlyStop {
        get { return result.hasEarlyStop; }
      }
      public bool EarlyStop {
        get { return result.EarlyStop; }
        set { SetEarlyStop(value); }
      }
      public Builder SetEarlyStop(bool value) {
        PrepareBuilder();
        result.hasEarlyStop = true;
        result.earlyStop_ = value;
        return this;
      }
      public Builder ClearEarlyStop() {
        PrepareBuilder();
        result.hasEarlyStop = false;
        result.earlyStop_ = false;
        return this;
      }
    }
  }
  
}

#endregion Designer generated code
