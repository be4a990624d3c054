/*
 * A protocol-buffers lite message that holds two repeated lists of ItemInfo and three optional
 * scalars, plus a nested Builder that creates and changes it. The message is immutable once built.
 * The Builder works copy-on-write: it starts out pointing at a read-only instance, and
 * PrepareBuilder copies that into a fresh writable instance before the first change. BuildPartial
 * then freezes the lists and hands that same instance out. Parsing goes through the static
 * ParseFrom overloads, which create a builder, run the tag switch in MergeFrom and build. Writing
 * first computes and caches the size, then emits fields in field-number order, skipping empty
 * lists and unset scalars.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;

namespace Jewel.Net.Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ItemMatchInfo : global::Google.ProtocolBuffers.GeneratedMessageLite<ItemMatchInfo, ItemMatchInfo.Builder> {
    private ItemMatchInfo() { }
    /// <summary>
    /// Shared read-only empty message. Builder() and Clear point at it, and MergeFrom returns at
    /// once when handed it, since it holds nothing to merge.
    /// </summary>
    private static readonly ItemMatchInfo defaultInstance = new ItemMatchInfo().MakeReadOnly();
    /// <summary>
    /// Kept in ordinal sort order, not field-number order, because MergeFrom looks names up with
    /// Array.BinarySearch. The tag for each name sits at the same index in the next array.
    /// </summary>
    private static readonly string[] _itemMatchInfoFieldNames = new string[] { "burst_score", "combo_count", "is_last_combo", "maked_item_list", "matched_item_list" };
    /// <summary>
    /// Each tag is the field number shifted left three bits, ORed with the wire type. Field 1 is a
    /// length-delimited message, so 1&lt;&lt;3|2 = 10. Field 3 is a varint, so 3&lt;&lt;3|0 = 24.
    /// </summary>
    private static readonly uint[] _itemMatchInfoFieldTags = new uint[] { 24, 32, 40, 18, 10 };
    
    public static ItemMatchInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ItemMatchInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override ItemMatchInfo ThisMessage {
      get { return this; }
    }
    
    public const int MatchedItemListFieldNumber = 1;
    /// <summary>
    /// Writable while the Builder fills it; MakeReadOnly freezes it when the message is built.
    /// </summary>
    private global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo> matchedItemList_ = new global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo>();
    /// <summary>
    /// Returns the list object itself, not a copy; on a built message it is frozen.
    /// </summary>
    public scg::IList<global::Jewel.Net.Packet.ItemInfo> MatchedItemListList {
      get { return matchedItemList_; }
    }
    public int MatchedItemListCount {
      get { return matchedItemList_.Count; }
    }
    /// <summary>
    /// Passes the index straight to the list indexer, so an index outside 0..Count-1 fails there.
    /// </summary>
    public global::Jewel.Net.Packet.ItemInfo GetMatchedItemList(int index) {
      return matchedItemList_[index];
    }
    
    public const int MakedItemListFieldNumber = 2;
    private global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo> makedItemList_ = new global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo>();
    public scg::IList<global::Jewel.Net.Packet.ItemInfo> MakedItemListList {
      get { return makedItemList_; }
    }
    public int MakedItemListCount {
      get { return makedItemList_.Count; }
    }
    public global::Jewel.Net.Packet.ItemInfo GetMakedItemList(int index) {
      return makedItemList_[index];
    }
    
    public const int BurstScoreFieldNumber = 3;
    /// <summary>
    /// Tracked apart from the value so that an explicit 0 can be told from "never set"; only set
    /// fields are written, hashed or compared by value.
    /// </summary>
    private bool hasBurstScore;
    private int burstScore_;
    public bool HasBurstScore {
      get { return hasBurstScore; }
    }
    public int BurstScore {
      get { return burstScore_; }
    }
    
    public const int ComboCountFieldNumber = 4;
    private bool hasComboCount;
    private int comboCount_;
    public bool HasComboCount {
      get { return hasComboCount; }
    }
    public int ComboCount {
      get { return comboCount_; }
    }
    
    public const int IsLastComboFieldNumber = 5;
    private bool hasIsLastCombo;
    private bool isLastCombo_;
    public bool HasIsLastCombo {
      get { return hasIsLastCombo; }
    }
    public bool IsLastCombo {
      get { return isLastCombo_; }
    }
    
    /// <summary>
    /// Returns true without looking at the nested ItemInfo entries.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    /// <summary>
    /// Sizes are computed and cached before any bytes are written. Because the name array is
    /// sorted, matched_item_list is at index 4 and burst_score at index 0.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      CalcSerializedSize();
      string[] field_names = _itemMatchInfoFieldNames;
      if (matchedItemList_.Count > 0) {
        output.WriteMessageArray(1, field_names[4], matchedItemList_);
      }
      if (makedItemList_.Count > 0) {
        output.WriteMessageArray(2, field_names[3], makedItemList_);
      }
      if (hasBurstScore) {
        output.WriteInt32(3, field_names[0], BurstScore);
      }
      if (hasComboCount) {
        output.WriteInt32(4, field_names[1], ComboCount);
      }
      if (hasIsLastCombo) {
        output.WriteBool(5, field_names[2], IsLastCombo);
      }
    }
    
    /// <summary>
    /// -1 means "not yet computed". Nothing in this class sets it back to -1, so a value, once
    /// computed, is reused on every later call.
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
    /// Sums the encoded size of every present field and caches the total. Example: with only
    /// BurstScore = 5 set, ComputeInt32Size(3, 5) gives 1 tag byte plus 1 varint byte, 2 in all.
    /// Adding one matched item whose body is 4 bytes adds 1 tag byte, 1 length byte and 4, so 6
    /// more, for a total of 8.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      foreach (global::Jewel.Net.Packet.ItemInfo element in MatchedItemListList) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, element);
      }
      foreach (global::Jewel.Net.Packet.ItemInfo element in MakedItemListList) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, element);
      }
      if (hasBurstScore) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, BurstScore);
      }
      if (hasComboCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, ComboCount);
      }
      if (hasIsLastCombo) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, IsLastCombo);
      }
      memoizedSerializedSize = size;
      return size;
    }
    #region Equals and hash code
    
    /// <summary>
    /// Starts from the type's hash and XORs in every list element and every set scalar. XOR ignores
    /// order, and two equal elements cancel out. For example, the same ItemInfo appearing twice
    /// leaves the hash as if neither were there.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      foreach(global::Jewel.Net.Packet.ItemInfo i in matchedItemList_)
        hash ^= i.GetHashCode();
      foreach(global::Jewel.Net.Packet.ItemInfo i in makedItemList_)
        hash ^= i.GetHashCode();
      if (hasBurstScore) hash ^= burstScore_.GetHashCode();
      if (hasComboCount) hash ^= comboCount_.GetHashCode();
      if (hasIsLastCombo) hash ^= isLastCombo_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Lists must match in length and element by element in order. Each scalar must agree on its
    /// Has flag and, when set, on its value, so BurstScore set to 0 is not equal to BurstScore
    /// unset.
    /// </summary>
    public override bool Equals(object obj) {
      ItemMatchInfo other = obj as ItemMatchInfo;
      if (other == null) return false;
      if (matchedItemList_.Count != other.matchedItemList_.Count) return false;
      for (int ix = 0; ix < matchedItemList_.Count; ix++) {
        if (!matchedItemList_[ix].Equals(other.matchedItemList_[ix])) return false;
      }
      if (makedItemList_.Count != other.makedItemList_.Count) return false;
      for (int ix = 0; ix < makedItemList_.Count; ix++) {
        if (!makedItemList_[ix].Equals(other.makedItemList_[ix])) return false;
      }
      if (hasBurstScore != other.hasBurstScore || (hasBurstScore && !burstScore_.Equals(other.burstScore_))) return false;
      if (hasComboCount != other.hasComboCount || (hasComboCount && !comboCount_.Equals(other.comboCount_))) return false;
      if (hasIsLastCombo != other.hasIsLastCombo || (hasIsLastCombo && !isLastCombo_.Equals(other.isLastCombo_))) return false;
      return true;
    }
    
    /// <summary>
    /// Writes a text form through the base class PrintField helpers, using the wire field names.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("matched_item_list", matchedItemList_, writer);
      PrintField("maked_item_list", makedItemList_, writer);
      PrintField("burst_score", hasBurstScore, burstScore_, writer);
      PrintField("combo_count", hasComboCount, comboCount_, writer);
      PrintField("is_last_combo", hasIsLastCombo, isLastCombo_, writer);
    }
    #endregion
    
    /// <summary>
    /// Every ParseFrom overload follows the same path: a new builder, MergeFrom on the input, then
    /// BuildParsed to get the frozen message.
    /// </summary>
    public static ItemMatchInfo ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a length prefix first and consumes only that many bytes, so several messages can
    /// follow one another on one stream.
    /// </summary>
    public static ItemMatchInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ItemMatchInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ItemMatchInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    
    /// <summary>
    /// Freezes both lists in place and returns the same instance, so it can be used inside the
    /// static field initializer and in BuildPartial.
    /// </summary>
    private ItemMatchInfo MakeReadOnly() {
      matchedItemList_.MakeReadOnly();
      makedItemList_.MakeReadOnly();
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    /// <summary>
    /// The builder shares the prototype until its first change, when PrepareBuilder copies it; the
    /// prototype is never changed.
    /// </summary>
    public static Builder CreateBuilder(ItemMatchInfo prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : global::Google.ProtocolBuffers.GeneratedBuilderLite<ItemMatchInfo, Builder> {
      /// <summary>
      /// True while result is shared or frozen, meaning it must be copied before any write.
      /// </summary>
      private bool resultIsReadOnly;
      private ItemMatchInfo result;
      
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(ItemMatchInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step called by every mutator. resultIsReadOnly is cleared before
      /// MergeFrom(original) runs, so the PrepareBuilder call inside MergeFrom sees a writable
      /// result and does not copy again. When original is DefaultInstance, MergeFrom returns at
      /// once and result stays empty.
      /// </summary>
      private ItemMatchInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          ItemMatchInfo original = result;
          result = new ItemMatchInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override ItemMatchInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can be shared by both builders. A writable one is merged into a new
      /// builder, so the two never share mutable lists.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override ItemMatchInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.ItemMatchInfo.DefaultInstance; }
      }
      
      /// <summary>
      /// Freezes and returns the builder's own instance, then marks it read-only. Any later change
      /// on this builder copies first, so the returned message stays as it was.
      /// </summary>
      public override ItemMatchInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Any other message type goes to the base class merge.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ItemMatchInfo) {
          return MergeFrom((ItemMatchInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Lists are appended, not replaced, and scalars are overwritten only when set in other.
      /// Example: result has 2 matched items and BurstScore 7; other has 3 matched items and no
      /// BurstScore. Afterwards there are 5 matched items and BurstScore is still 7.
      /// </summary>
      public override Builder MergeFrom(ItemMatchInfo other) {
        if (other == global::Jewel.Net.Packet.ItemMatchInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.matchedItemList_.Count != 0) {
          result.matchedItemList_.Add(other.matchedItemList_);
        }
        if (other.makedItemList_.Count != 0) {
          result.makedItemList_.Add(other.makedItemList_);
        }
        if (other.HasBurstScore) {
          BurstScore = other.BurstScore;
        }
        if (other.HasComboCount) {
          ComboCount = other.ComboCount;
        }
        if (other.HasIsLastCombo) {
          IsLastCombo = other.IsLastCombo;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the input ends, or until an end-group tag closes an enclosing group. A
      /// zero tag that comes with a field name is mapped through the sorted name table. An unknown
      /// name is handed to ParseUnknownField, and a zero tag with no name is rejected as invalid.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_itemMatchInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _itemMatchInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            // Tags not listed below are skipped or stored by ParseUnknownField, so fields this
            // class does not know do not stop parsing.
            default: {
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // Appends to the existing list, so parsing into a non-empty builder adds to what it
              // already holds. Each item is parsed with the ItemInfo default as its prototype.
              input.ReadMessageArray(tag, field_name, result.matchedItemList_, global::Jewel.Net.Packet.ItemInfo.DefaultInstance, extensionRegistry);
              break;
            }
            case 18: {
              input.ReadMessageArray(tag, field_name, result.makedItemList_, global::Jewel.Net.Packet.ItemInfo.DefaultInstance, extensionRegistry);
              break;
            }
            case 24: {
              // The Has flag comes from ReadInt32's return value, so the field counts as set only
              // when a value was read.
              result.hasBurstScore = input.ReadInt32(ref result.burstScore_);
              break;
            }
            case 32: {
              result.hasComboCount = input.ReadInt32(ref result.comboCount_);
              break;
            }
            case 40: {
              result.hasIsLastCombo = input.ReadBool(ref result.isLastCombo_);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      #region Repeated Method Fields
      /// <summary>
      /// Calls PrepareBuilder so the list returned is writable and owned by this builder alone.
      /// Changes made through it go straight into result.
      /// </summary>
      public pbc::IPopsicleList<global::Jewel.Net.Packet.ItemInfo> MatchedItemListList {
        get { return PrepareBuilder().matchedItemList_; }
      }
      /// <summary>
      /// Reads result without copying, so counting does not trigger copy-on-write.
      /// </summary>
      public int MatchedItemListCount {
        get { return result.MatchedItemListCount; }
      }
      public global::Jewel.Net.Packet.ItemInfo GetMatchedItemList(int index) {
        return result.GetMatchedItemList(index);
      }
      /// <summary>
      /// Rejects null; the index must already exist in the list.
      /// </summary>
      public Builder SetMatchedItemList(int index, global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.matchedItemList_[index] = value;
        return this;
      }
      /// <summary>
      /// The nested builder is built at call time, so later changes to builderForValue are not seen
      /// here.
      /// </summary>
      public Builder SetMatchedItemList(int index, global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.matchedItemList_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddMatchedItemList(global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.matchedItemList_.Add(value);
        return this;
      }
      public Builder AddMatchedItemList(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.matchedItemList_.Add(builderForValue.Build());
        return this;
      }
      /// <summary>
      /// Appends every element of values in enumeration order after any existing items.
      /// </summary>
      public Builder AddRangeMatchedItemList(scg::IEnumerable<global::Jewel.Net.Packet.ItemInfo> values) {
        PrepareBuilder();
        result.matchedItemList_.Add(values);
        return this;
      }
      public Builder ClearMatchedItemList() {
        PrepareBuilder();
        result.matchedItemList_.Clear();
        return this;
      }
      
      /// <summary>
      /// Same copy-on-write access as MatchedItemListList, for the second list.
      /// </summary>
      public pbc::IPopsicleList<global::Jewel.Net.Packet.ItemInfo> MakedItemListList {
        get { return PrepareBuilder().makedItemList_; }
      }
      public int MakedItemListCount {
        get { return result.MakedItemListCount; }
      }
      public global::Jewel.Net.Packet.ItemInfo GetMakedItemList(int index) {
        return result.GetMakedItemList(index);
      }
      public Builder SetMakedItemList(int index, global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.makedItemList_[index] = value;
        return this;
      }
      public Builder SetMakedItemList(int index, global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.makedItemList_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddMakedItemList(global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.makedItemList_.Add(value);
        return this;
      }
      public Builder AddMakedItemList(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.makedItemList_.Add(builderForValue.Build());
        return this;
      }
      public Builder AddRangeMakedItemList(scg::IEnumerable<global::Jewel.Net.Packet.ItemInfo> values) {
        PrepareBuilder();
        result.makedItemList_.Add(values);
        return this;
      }
      public Builder ClearMakedItemList() {
        PrepareBuilder();
        result.makedItemList_.Clear();
        return this;
      }
      #endregion
      
      #region Singular Value Fields
      /// <summary>
      /// Reads the flag from result directly, without PrepareBuilder.
      /// </summary>
      public bool HasBurstScore {
        get { return result.hasBurstScore; }
      }
      public int BurstScore {
        get { return result.BurstScore; }
        set { SetBurstScore(value); }
      }
      /// <summary>
      /// Sets the flag and the value together, so even 0 is written and counts in Equals.
      /// </summary>
      public Builder SetBurstScore(int value) {
        PrepareBuilder();
        result.hasBurstScore = true;
        result.burstScore_ = value;
        return this;
      }
      /// <summary>
      /// Resets both flag and value, so writing, hashing and Equals treat the field as never set.
      /// </summary>
      public Builder ClearBurstScore() {
        PrepareBuilder();
        result.hasBurstScore = false;
        result.burstScore_ = 0;
        return this;
      }
      
      public bool HasComboCount {
        get { return result.hasComboCount; }
      }
      public int ComboCount {
        get { return result.ComboCount; }
        set { SetComboCount(value); }
      }
      public Builder SetComboCount(int value) {
        PrepareBuilder();
        result.hasComboCount = true;
        result.comboCount_ = value;
        return this;
      }
      /// <summary>
      /// Resets flag and value together, as ClearBurstScore does.
      /// </summary>
      public Builder ClearComboCount() {
        PrepareBuilder();
        result.hasComboCount = false;
        result.comboCount_ = 0;
        return this;
      }
      
      public bool HasIsLastCombo {
        get { return result.hasIsLastCombo; }
      }
      public bool IsLastCombo {
        get { return result.IsLastCombo; }
        set { SetIsLastCombo(value); }
      }
      /// <summary>
      /// Marks the field set even for false, so an explicit false is written while an unset field
      /// is not.
      /// </summary>
      public Builder SetIsLastCombo(bool value) {
        PrepareBuilder();
        result.hasIsLastCombo = true;
        result.isLastCombo_ = value;
        return this;
      }
      /// <summary>
      /// Restores the unset state for this flag, with false as the stored value.
      /// </summary>
      public Builder ClearIsLastCombo() {
        PrepareBuilder();
        result.hasIsLastCombo = false;
        result.isLastCombo_ = false;
        return this;
      }
      #endregion
    }
    /// <summary>
    /// The ReferenceEquals result is thrown away. Reading MJewel.Descriptor only makes MJewel's
    /// static initialization run before this type is used.
    /// </summary>
    static ItemMatchInfo() {
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }
  }
  
}
