/*
 * Holds one account's record as a protocol-buffers lite message: three strings, three int32
 * counters and an optional nested CharacterInfo. Each field has a value and a presence flag, and
 * only flagged fields are written, sized, hashed, compared and printed. Callers never change a
 * message directly. They set values on the nested Builder, which starts from a shared read-only
 * instance, copies it on the first write and hands out the finished message from BuildPartial or
 * the ParseFrom methods. Parsing maps wire tags, or field names in name-based input, to fields.
 * Writing first caches the size, then emits fields in field-number order.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.Collections;
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Jewel.Net.Packet {

  /// <summary>
  /// The message is immutable once built. The shared default instance is the starting point for
  /// every new Builder, and MergeFrom compares against it by reference to skip empty merges.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AccountInfo : pb::GeneratedMessageLite<AccountInfo, AccountInfo.Builder> {
    private AccountInfo() { }
    private static readonly AccountInfo defaultInstance = new AccountInfo().MakeReadOnly();
    /// <summary>
    /// Kept in ordinal sort order because the parser looks names up with Array.BinarySearch.
    /// Entries line up one-to-one with _accountInfoFieldTags.
    /// </summary>
    private static readonly string[] _accountInfoFieldNames = new string[] { "account_google_name", "account_participant_id", "account_version", "equip_character_info", "total_lose_count", "total_play_count", "total_win_count" };
    /// <summary>
    /// Each tag is field number × 8 + wire type. For example, account_version is field 1 and
    /// length-delimited (type 2), so its tag is 1×8+2 = 10. total_win_count is field 5 and a varint
    /// (type 0), so its tag is 40.
    /// </summary>
    private static readonly uint[] _accountInfoFieldTags = new uint[] { 26, 34, 10, 82, 48, 56, 40 };

    static AccountInfo() {
      // Reading MJewel.Descriptor runs MJewel's static initialization before AccountInfo is used.
      // The comparison result itself is discarded.
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }
    
    public static AccountInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override AccountInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override AccountInfo ThisMessage {
      get { return this; }
    }

    /// <summary>
    /// Every field follows the same pattern: a number constant, a presence flag and a backing
    /// value. The value getter returns the default ("" or 0) when the flag is false, so callers
    /// must check HasX to tell unset from a stored default.
    /// </summary>
    public const int AccountVersionFieldNumber = 1;
    private bool hasAccountVersion;
    private string accountVersion_ = "";
    public bool HasAccountVersion {
      get { return hasAccountVersion; }
    }
    public string AccountVersion {
      get { return accountVersion_; }
    }

    public const int AccountGoogleNameFieldNumber = 3;
    private bool hasAccountGoogleName;
    private string accountGoogleName_ = "";
    public bool HasAccountGoogleName {
      get { return hasAccountGoogleName; }
    }
    public string AccountGoogleName {
      get { return accountGoogleName_; }
    }

    public const int AccountParticipantIdFieldNumber = 4;
    private bool hasAccountParticipantId;
    private string accountParticipantId_ = "";
    public bool HasAccountParticipantId {
      get { return hasAccountParticipantId; }
    }
    public string AccountParticipantId {
      get { return accountParticipantId_; }
    }

    public const int TotalWinCountFieldNumber = 5;
    private bool hasTotalWinCount;
    private int totalWinCount_;
    public bool HasTotalWinCount {
      get { return hasTotalWinCount; }
    }
    public int TotalWinCount {
      get { return totalWinCount_; }
    }

    public const int TotalLoseCountFieldNumber = 6;
    private bool hasTotalLoseCount;
    private int totalLoseCount_;
    public bool HasTotalLoseCount {
      get { return hasTotalLoseCount; }
    }
    public int TotalLoseCount {
      get { return totalLoseCount_; }
    }

    public const int TotalPlayCountFieldNumber = 7;
    private bool hasTotalPlayCount;
    private int totalPlayCount_;
    public bool HasTotalPlayCount {
      get { return hasTotalPlayCount; }
    }
    public int TotalPlayCount {
      get { return totalPlayCount_; }
    }

    public const int EquipCharacterInfoFieldNumber = 10;
    private bool hasEquipCharacterInfo;
    private global::Jewel.Net.Packet.CharacterInfo equipCharacterInfo_;
    public bool HasEquipCharacterInfo {
      get { return hasEquipCharacterInfo; }
    }
    public global::Jewel.Net.Packet.CharacterInfo EquipCharacterInfo {
      // The ?? fallback means a never-set or cleared nested field reads as
      // CharacterInfo.DefaultInstance instead of null.
      get { return equipCharacterInfo_ ?? global::Jewel.Net.Packet.CharacterInfo.DefaultInstance; }
    }
    
    /// <summary>
    /// No field is required, so no presence check is made here.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Fills memoizedSerializedSize before any bytes are written. The result of the call is not
      // used here.
      CalcSerializedSize();
      // Indexes into this array follow the sorted name order, not field numbers. For example,
      // field 1 (account_version) uses index 2.
      string[] field_names = _accountInfoFieldNames;
      if (hasAccountVersion) {
        output.WriteString(1, field_names[2], AccountVersion);
      }
      if (hasAccountGoogleName) {
        output.WriteString(3, field_names[0], AccountGoogleName);
      }
      if (hasAccountParticipantId) {
        output.WriteString(4, field_names[1], AccountParticipantId);
      }
      if (hasTotalWinCount) {
        output.WriteInt32(5, field_names[6], TotalWinCount);
      }
      if (hasTotalLoseCount) {
        output.WriteInt32(6, field_names[4], TotalLoseCount);
      }
      if (hasTotalPlayCount) {
        output.WriteInt32(7, field_names[5], TotalPlayCount);
      }
      if (hasEquipCharacterInfo) {
        output.WriteMessage(10, field_names[3], EquipCharacterInfo);
      }
    }

    /// <summary>
    /// -1 means "not yet computed". Nothing shown here resets it, so the first computed size is
    /// kept for the life of the instance.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Adds the encoded size of each present field and caches the total. For example, with only
    /// TotalWinCount = 3 set, ComputeInt32Size(5, 3) gives 1 tag byte plus 1 varint byte, so the
    /// size is 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (hasAccountVersion) {
        size += pb::CodedOutputStream.ComputeStringSize(1, AccountVersion);
      }
      if (hasAccountGoogleName) {
        size += pb::CodedOutputStream.ComputeStringSize(3, AccountGoogleName);
      }
      if (hasAccountParticipantId) {
        size += pb::CodedOutputStream.ComputeStringSize(4, AccountParticipantId);
      }
      if (hasTotalWinCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, TotalWinCount);
      }
      if (hasTotalLoseCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, TotalLoseCount);
      }
      if (hasTotalPlayCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(7, TotalPlayCount);
      }
      if (hasEquipCharacterInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(10, EquipCharacterInfo);
      }
      memoizedSerializedSize = size;
      return size;
    }
    
    public override int GetHashCode() {
      // Starts from the type's hash and XORs in each present field. An int field set to 0 adds
      // 0.GetHashCode() = 0, so it hashes the same as an unset field, while Equals still tells the
      // two apart.
      int hash = GetType().GetHashCode();
      if (hasAccountVersion) hash ^= accountVersion_.GetHashCode();
      if (hasAccountGoogleName) hash ^= accountGoogleName_.GetHashCode();
      if (hasAccountParticipantId) hash ^= accountParticipantId_.GetHashCode();
      if (hasTotalWinCount) hash ^= totalWinCount_.GetHashCode();
      if (hasTotalLoseCount) hash ^= totalLoseCount_.GetHashCode();
      if (hasTotalPlayCount) hash ^= totalPlayCount_.GetHashCode();
      if (hasEquipCharacterInfo) hash ^= equipCharacterInfo_.GetHashCode();
      return hash;
    }
    
    public override bool Equals(object obj) {
      AccountInfo other = obj as AccountInfo;
      if (other == null) return false;
      // Two messages are equal only if every presence flag matches and every present value is
      // equal. Absent values are never compared.
      if (hasAccountVersion != other.hasAccountVersion || (hasAccountVersion && !accountVersion_.Equals(other.accountVersion_))) return false;
      if (hasAccountGoogleName != other.hasAccountGoogleName || (hasAccountGoogleName && !accountGoogleName_.Equals(other.accountGoogleName_))) return false;
      if (hasAccountParticipantId != other.hasAccountParticipantId || (hasAccountParticipantId && !accountParticipantId_.Equals(other.accountParticipantId_))) return false;
      if (hasTotalWinCount != other.hasTotalWinCount || (hasTotalWinCount && !totalWinCount_.Equals(other.totalWinCount_))) return false;
      if (hasTotalLoseCount != other.hasTotalLoseCount || (hasTotalLoseCount && !totalLoseCount_.Equals(other.totalLoseCount_))) return false;
      if (hasTotalPlayCount != other.hasTotalPlayCount || (hasTotalPlayCount && !totalPlayCount_.Equals(other.totalPlayCount_))) return false;
      if (hasEquipCharacterInfo != other.hasEquipCharacterInfo || (hasEquipCharacterInfo && !equipCharacterInfo_.Equals(other.equipCharacterInfo_))) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      // PrintField receives each presence flag, so only set fields appear. They print in
      // field-number order, not in the sorted name order.
      PrintField("account_version", hasAccountVersion, accountVersion_, writer);
      PrintField("account_google_name", hasAccountGoogleName, accountGoogleName_, writer);
      PrintField("account_participant_id", hasAccountParticipantId, accountParticipantId_, writer);
      PrintField("total_win_count", hasTotalWinCount, totalWinCount_, writer);
      PrintField("total_lose_count", hasTotalLoseCount, totalLoseCount_, writer);
      PrintField("total_play_count", hasTotalPlayCount, totalPlayCount_, writer);
      PrintField("equip_character_info", hasEquipCharacterInfo, equipCharacterInfo_, writer);
    }

    public static AccountInfo ParseFrom(pb::ByteString data) {
      // Every ParseFrom overload builds a fresh Builder, merges the input into it and returns the
      // result of BuildParsed.
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static AccountInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static AccountInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static AccountInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static AccountInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static AccountInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// The delimited form reads a varint length prefix first, so several messages can follow one
    /// another in one stream.
    /// </summary>
    public static AccountInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static AccountInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static AccountInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static AccountInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    
    /// <summary>
    /// Returns the same instance unchanged. Read-only status is tracked by the Builder's
    /// resultIsReadOnly flag, not by the message.
    /// </summary>
    private AccountInfo MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// The new Builder shares this instance until its first write, so ToBuilder itself copies
    /// nothing.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(AccountInfo prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<AccountInfo, Builder> {
      /// <summary>
      /// When true, result may be shared, either as the default instance, a prototype or an
      /// already-built message, and must be copied before any change.
      /// </summary>
      private bool resultIsReadOnly;
      private AccountInfo result;
      
      public Builder() {
        result = AccountInfo.DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(AccountInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step that every mutating member calls first. It swaps in a fresh AccountInfo
      /// and copies the old fields into it, so previously built messages never change.
      /// </summary>
      private AccountInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          AccountInfo original = result;
          result = new AccountInfo();
          resultIsReadOnly = false;
          // This MergeFrom calls PrepareBuilder again, but the flag is already false, so there is
          // no recursion. If original is the default instance, MergeFrom returns at once, which
          // leaves the fresh empty instance as is.
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override AccountInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Resets by pointing back at the shared default, discarding any in-progress instance without
      /// copying.
      /// </summary>
      public override Builder Clear() {
        result = AccountInfo.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can be shared by both builders. A writable one is copied field by field
      /// so the two builders stay independent.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override AccountInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.AccountInfo.DefaultInstance; }
      }
      
      /// <summary>
      /// Freezes the current result and returns it. Any later write on this builder goes through
      /// PrepareBuilder and copies first, so the returned message stays fixed.
      /// </summary>
      public override AccountInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }

      /// <summary>
      /// Messages of any other type go to the base-class merge.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is AccountInfo) {
          return MergeFrom((AccountInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }

      public override Builder MergeFrom(AccountInfo other) {
        // Merging the shared empty instance is a no-op, so the reference check skips the
        // copy-on-write.
        if (other == global::Jewel.Net.Packet.AccountInfo.DefaultInstance) return this;
        PrepareBuilder();
        // Present scalar and string fields in other overwrite ours. Absent ones leave ours
        // untouched.
        if (other.HasAccountVersion) {
          AccountVersion = other.AccountVersion;
        }
        if (other.HasAccountGoogleName) {
          AccountGoogleName = other.AccountGoogleName;
        }
        if (other.HasAccountParticipantId) {
          AccountParticipantId = other.AccountParticipantId;
        }
        if (other.HasTotalWinCount) {
          TotalWinCount = other.TotalWinCount;
        }
        if (other.HasTotalLoseCount) {
          TotalLoseCount = other.TotalLoseCount;
        }
        if (other.HasTotalPlayCount) {
          TotalPlayCount = other.TotalPlayCount;
        }
        if (other.HasEquipCharacterInfo) {
          // The nested message is merged field by field rather than replaced (see
          // MergeEquipCharacterInfo).
          MergeEquipCharacterInfo(other.EquipCharacterInfo);
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until ReadTag reports the end of input. Each tag goes to its field, and a
      /// repeated tag overwrites earlier scalars and merges nested messages.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // Name-based input reports tag 0 with a field name. The name is mapped to its wire tag
          // through the sorted arrays. For example, "total_play_count" is at index 5, which gives
          // tag 56.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_accountInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _accountInfoFieldTags[field_ordinal];
            else {
              // A name not in the table is passed to ParseUnknownField and the loop moves to the
              // next tag.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // Tag 0 with no name is not a valid field, so parsing stops with an exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag means this message was read as a group inside an outer one, so
              // control returns to the caller, which resumes there.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              // Tags for unknown field numbers are handed to ParseUnknownField rather than
              // rejected.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // ReadString stores into the field by ref. Its boolean result becomes the presence
              // flag.
              result.hasAccountVersion = input.ReadString(ref result.accountVersion_);
              break;
            }
            case 26: {
              result.hasAccountGoogleName = input.ReadString(ref result.accountGoogleName_);
              break;
            }
            case 34: {
              result.hasAccountParticipantId = input.ReadString(ref result.accountParticipantId_);
              break;
            }
            case 40: {
              result.hasTotalWinCount = input.ReadInt32(ref result.totalWinCount_);
              break;
            }
            case 48: {
              result.hasTotalLoseCount = input.ReadInt32(ref result.totalLoseCount_);
              break;
            }
            case 56: {
              result.hasTotalPlayCount = input.ReadInt32(ref result.totalPlayCount_);
              break;
            }
            case 82: {
              // If the nested message is already present, its current value is loaded first, so
              // the new bytes merge into it instead of replacing it.
              global::Jewel.Net.Packet.CharacterInfo.Builder subBuilder = global::Jewel.Net.Packet.CharacterInfo.CreateBuilder();
              if (result.hasEquipCharacterInfo) {
                subBuilder.MergeFrom(EquipCharacterInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              // This goes through the setter, which null-checks and calls PrepareBuilder. That
              // step is a no-op here because the builder was prepared at the top.
              EquipCharacterInfo = subBuilder.BuildPartial();
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public bool HasAccountVersion {
        get { return result.hasAccountVersion; }
      }
      public string AccountVersion {
        get { return result.AccountVersion; }
        set { SetAccountVersion(value); }
      }
      public Builder SetAccountVersion(string value) {
        // Null is rejected with an exception. To unset the field, call ClearAccountVersion
        // instead.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAccountVersion = true;
        result.accountVersion_ = value;
        return this;
      }
      /// <summary>
      /// Restores the default "" and drops the presence flag, so the field is no longer written or
      /// compared.
      /// </summary>
      public Builder ClearAccountVersion() {
        PrepareBuilder();
        result.hasAccountVersion = false;
        result.accountVersion_ = "";
        return this;
      }
      
      public bool HasAccountGoogleName {
        get { return result.hasAccountGoogleName; }
      }
      public string AccountGoogleName {
        get { return result.AccountGoogleName; }
        set { SetAccountGoogleName(value); }
      }
      public Builder SetAccountGoogleName(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAccountGoogleName = true;
        result.accountGoogleName_ = value;
        return this;
      }
      public Builder ClearAccountGoogleName() {
        PrepareBuilder();
        result.hasAccountGoogleName = false;
        result.accountGoogleName_ = "";
        return this;
      }
      
      public bool HasAccountParticipantId {
        get { return result.hasAccountParticipantId; }
      }
      public string AccountParticipantId {
        get { return result.AccountParticipantId; }
        set { SetAccountParticipantId(value); }
      }
      public Builder SetAccountParticipantId(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAccountParticipantId = true;
        result.accountParticipantId_ = value;
        return this;
      }
      public Builder ClearAccountParticipantId() {
        PrepareBuilder();
        result.hasAccountParticipantId = false;
        result.accountParticipantId_ = "";
        return this;
      }
      
      public bool HasTotalWinCount {
        get { return result.hasTotalWinCount; }
      }
      public int TotalWinCount {
        get { return result.TotalWinCount; }
        set { SetTotalWinCount(value); }
      }
      /// <summary>
      /// Int fields take any value, including 0 and negatives, and setting one always marks the
      /// field present.
      /// </summary>
      public Builder SetTotalWinCount(int value) {
        PrepareBuilder();
        result.hasTotalWinCount = true;
        result.totalWinCount_ = value;
        return this;
      }
      public Builder ClearTotalWinCount() {
        PrepareBuilder();
        result.hasTotalWinCount = false;
        result.totalWinCount_ = 0;
        return this;
      }
      
      public bool HasTotalLoseCount {
        get { return result.hasTotalLoseCount; }
      }
      public int TotalLoseCount {
        get { return result.TotalLoseCount; }
        set { SetTotalLoseCount(value); }
      }
      public Builder SetTotalLoseCount(int value) {
        PrepareBuilder();
        result.hasTotalLoseCount = true;
        result.totalLoseCount_ = value;
        return this;
      }
      public Builder ClearTotalLoseCount() {
        PrepareBuilder();
        result.hasTotalLoseCount = false;
        result.totalLoseCount_ = 0;
        return this;
      }
      
      public bool HasTotalPlayCount {
        get { return result.hasTotalPlayCount; }
      }
      public int TotalPlayCount {
        get { return result.TotalPlayCount; }
        set { SetTotalPlayCount(value); }
      }
      public Builder SetTotalPlayCount(int value) {
        PrepareBuilder();
        result.hasTotalPlayCount = true;
        result.totalPlayCount_ = value;
        return this;
      }
      public Builder ClearTotalPlayCount() {
        PrepareBuilder();
        result.hasTotalPlayCount = false;
        result.totalPlayCount_ = 0;
        return this;
      }
      
      public bool HasEquipCharacterInfo {
        get { return result.hasEquipCharacterInfo; }
      }
      public global::Jewel.Net.Packet.CharacterInfo EquipCharacterInfo {
        get { return result.EquipCharacterInfo; }
        set { SetEquipCharacterInfo(value); }
      }
      public Builder SetEquipCharacterInfo(global::Jewel.Net.Packet.CharacterInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasEquipCharacterInfo = true;
        result.equipCharacterInfo_ = value;
        return this;
      }
      /// <summary>
      /// Stores the message the builder produces at this moment.
      /// </summary>
      public Builder SetEquipCharacterInfo(global::Jewel.Net.Packet.CharacterInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasEquipCharacterInfo = true;
        result.equipCharacterInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges into an existing non-default nested value by building a merged copy. Otherwise it
      /// simply stores value, since there is nothing to merge into. Either way the field ends up
      /// present.
      /// </summary>
      public Builder MergeEquipCharacterInfo(global::Jewel.Net.Packet.CharacterInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasEquipCharacterInfo &&
            result.equipCharacterInfo_ != global::Jewel.Net.Packet.CharacterInfo.DefaultInstance) {
          result.equipCharacterInfo_ = global::Jewel.Net.Packet.CharacterInfo.CreateBuilder(result.equipCharacterInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.equipCharacterInfo_ = value;
        }
        result.hasEquipCharacterInfo = true;
        return this;
      }
      public Builder ClearEquipCharacterInfo() {
        PrepareBuilder();
        result.hasEquipCharacterInfo = false;
        // Setting null is safe to read because the EquipCharacterInfo getter falls back to
        // CharacterInfo.DefaultInstance.
        result.equipCharacterInfo_ = null;
        return this;
      }
    }
  }

}
