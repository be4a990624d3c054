using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Jewel.Net.Packet {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ItemInfo : pb::GeneratedMessageLite<ItemInfo, ItemInfo.Builder> {
    private ItemInfo() { }
    private static readonly ItemInfo defaultInstance = new ItemInfo().MakeReadOnly();
    /// <summary>
    /// Kept in ordinal sort order because MergeFrom binary-searches it by name. _itemInfoFieldTags
    /// must stay parallel to it, so a new field has to go into both arrays at the same sorted
    /// position.
    /// </summary>
    private static readonly string[] _itemInfoFieldNames = new string[] { "color_type", "item_type", "jam_type", "position_x", "position_y", "score" };
    /// <summary>
    /// Each tag is field number * 8 plus wire type 0 (varint). For example, jam_type is field 10,
    /// so its tag is 80. Tags stay one byte up to field 15.
    /// </summary>
    private static readonly uint[] _itemInfoFieldTags = new uint[] { 16, 8, 80, 24, 32, 40 };
    /// <summary>
    /// Reading MJewel.Descriptor forces that type's static initialisation to run before this
    /// message is used. The comparison result is discarded.
    /// </summary>
    static ItemInfo() { object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null); }

    public static ItemInfo DefaultInstance {
      get { return defaultInstance; }
    }

    public override ItemInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override ItemInfo ThisMessage {
      get { return this; }
    }

    /// <summary>
    /// Field numbers are part of the wire format shared with the server and must not be renumbered.
    /// </summary>
    public const int ItemTypeFieldNumber = 1;
    private bool hasItemType;
    private int itemType_;
    public bool HasItemType {
      get { return hasItemType; }
    }
    public int ItemType {
      get { return itemType_; }
    }

    public const int ColorTypeFieldNumber = 2;
    private bool hasColorType;
    private int colorType_;
    public bool HasColorType {
      get { return hasColorType; }
    }
    public int ColorType {
      get { return colorType_; }
    }

    public const int PositionXFieldNumber = 3;
    private bool hasPositionX;
    private int positionX_;
    public bool HasPositionX {
      get { return hasPositionX; }
    }
    public int PositionX {
      get { return positionX_; }
    }

    public const int PositionYFieldNumber = 4;
    private bool hasPositionY;
    private int positionY_;
    public bool HasPositionY {
      get { return hasPositionY; }
    }
    public int PositionY {
      get { return positionY_; }
    }

    public const int ScoreFieldNumber = 5;
    private bool hasScore;
    private int score_;
    public bool HasScore {
      get { return hasScore; }
    }
    public int Score {
      get { return score_; }
    }

    public const int JamTypeFieldNumber = 10;
    private bool hasJamType;
    private int jamType_;
    public bool HasJamType {
      get { return hasJamType; }
    }
    public int JamType {
      get { return jamType_; }
    }

    public override bool IsInitialized {
      get {
        // No field is required, so any combination of present fields is complete.
        return true;
      }
    }

    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize fills the memoized size as a side effect.
      int size = SerializedSize;
      // field_names is indexed by sorted-name position, not by field number. For example,
      // item_type is index 1 and jam_type is index 2. Fields are still written in field-number
      // order.
      string[] field_names = _itemInfoFieldNames;
      if (hasItemType) {
        output.WriteInt32(1, field_names[1], ItemType);
      }
      if (hasColorType) {
        output.WriteInt32(2, field_names[0], ColorType);
      }
      if (hasPositionX) {
        output.WriteInt32(3, field_names[3], PositionX);
      }
      if (hasPositionY) {
        output.WriteInt32(4, field_names[4], PositionY);
      }
      if (hasScore) {
        output.WriteInt32(5, field_names[5], Score);
      }
      if (hasJamType) {
        output.WriteInt32(10, field_names[2], JamType);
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
    /// -1 means the size has not been computed yet. Caching is valid because a builder copies a
    /// read-only instance before changing it, so a built message's fields do not change afterwards.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Each present field costs its tag byte plus the varint value. For example, Score 5 takes 2
    /// bytes, while a negative Score takes 11, because negative int32 values are sign-extended to
    /// 10 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasItemType) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, ItemType);
      }
      if (hasColorType) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, ColorType);
      }
      if (hasPositionX) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, PositionX);
      }
      if (hasPositionY) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, PositionY);
      }
      if (hasScore) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, Score);
      }
      if (hasJamType) {
        size += pb::CodedOutputStream.ComputeInt32Size(10, JamType);
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override int GetHashCode() {
      // XOR over present fields only. Equal values can cancel, so PositionX 3 with PositionY 3
      // hashes the same as neither set, while Equals still tells them apart.
      int hash = GetType().GetHashCode();
      if (hasItemType) hash ^= itemType_.GetHashCode();
      if (hasColorType) hash ^= colorType_.GetHashCode();
      if (hasPositionX) hash ^= positionX_.GetHashCode();
      if (hasPositionY) hash ^= positionY_.GetHashCode();
      if (hasScore) hash ^= score_.GetHashCode();
      if (hasJamType) hash ^= jamType_.GetHashCode();
      return hash;
    }

    public override bool Equals(object obj) {
      ItemInfo other = obj as ItemInfo;
      if (other == null) return false;
      // Presence counts: a field set to 0 does not equal the same field left unset.
      if (hasItemType != other.hasItemType || (hasItemType && !itemType_.Equals(other.itemType_))) return false;
      if (hasColorType != other.hasColorType || (hasColorType && !colorType_.Equals(other.colorType_))) return false;
      if (hasPositionX != other.hasPositionX || (hasPositionX && !positionX_.Equals(other.positionX_))) return false;
      if (hasPositionY != other.hasPositionY || (hasPositionY && !positionY_.Equals(other.positionY_))) return false;
      if (hasScore != other.hasScore || (hasScore && !score_.Equals(other.score_))) return false;
      if (hasJamType != other.hasJamType || (hasJamType && !jamType_.Equals(other.jamType_))) return false;
      return true;
    }

    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("item_type", hasItemType, itemType_, writer);
      PrintField("color_type", hasColorType, colorType_, writer);
      PrintField("position_x", hasPositionX, positionX_, writer);
      PrintField("position_y", hasPositionY, positionY_, writer);
      PrintField("score", hasScore, score_, writer);
      PrintField("jam_type", hasJamType, jamType_, writer);
    }

    public static ItemInfo ParseFrom(pb::ByteString data) {
      // BuildParsed returns the message without requiring the missing fields that Build would
      // reject.
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ItemInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ItemInfo ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ItemInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ItemInfo ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ItemInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ItemInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ItemInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ItemInfo ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ItemInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    private ItemInfo MakeReadOnly() {
      return this;
    }

    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ItemInfo prototype) {
      return new Builder(prototype);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<ItemInfo, Builder> {
      private bool resultIsReadOnly;
      private ItemInfo result;

      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }

      /// <summary>
      /// The prototype is shared, not copied. PrepareBuilder copies it before any write, so the
      /// prototype itself is never changed.
      /// </summary>
      internal Builder(ItemInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }

      protected override Builder ThisBuilder {
        get { return this; }
      }

      /// <summary>
      /// Copy-on-write: a builder may share a read-only message (the default, a prototype or one
      /// already built) until its first change.
      /// </summary>
      private ItemInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          ItemInfo original = result;
          result = new ItemInfo();
          // Must be cleared before MergeFrom runs, because MergeFrom calls PrepareBuilder again
          // and would otherwise recurse.
          resultIsReadOnly = false;
          // Copies only present fields. A DefaultInstance source returns early, and the fresh
          // instance is already empty.
          MergeFrom(original);
        }
        return result;
      }

      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      protected override ItemInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }

      /// <summary>
      /// Falls back to the shared empty default instead of zeroing fields, so nothing is allocated
      /// until the next change.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }

      /// <summary>
      /// A mutable result is copied so the two builders never write to the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override ItemInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.ItemInfo.DefaultInstance; }
      }
      
      public override ItemInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        // Marking the result read-only makes later setters on this builder work on a copy, leaving
        // the returned message unchanged.
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }

      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ItemInfo) {
          return MergeFrom((ItemInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }

      public override Builder MergeFrom(ItemInfo other) {
        // A reference check only. Other messages with no fields set fall through and change
        // nothing.
        if (other == global::Jewel.Net.Packet.ItemInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasItemType) {
          ItemType = other.ItemType;
        }
        if (other.HasColorType) {
          ColorType = other.ColorType;
        }
        if (other.HasPositionX) {
          PositionX = other.PositionX;
        }
        if (other.HasPositionY) {
          PositionY = other.PositionY;
        }
        if (other.HasScore) {
          Score = other.Score;
        }
        if (other.HasJamType) {
          JamType = other.JamType;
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
          // Name-keyed input reports tag 0 with a field name. The name is mapped to its wire tag
          // here, and unknown names are skipped.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_itemInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _itemInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            // Tag 0 without a name cannot be a field.
            case 0: {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // When this message is read as a group, its end tag ends the message and is not
              // consumed as data.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            // Fields are written straight into result because PrepareBuilder already ran. A field
            // repeated in the input keeps its last value.
            case 8: {
              result.hasItemType = input.ReadInt32(ref result.itemType_);
              break;
            }
            case 16: {
              result.hasColorType = input.ReadInt32(ref result.colorType_);
              break;
            }
            case 24: {
              result.hasPositionX = input.ReadInt32(ref result.positionX_);
              break;
            }
            case 32: {
              result.hasPositionY = input.ReadInt32(ref result.positionY_);
              break;
            }
            case 40: {
              result.hasScore = input.ReadInt32(ref result.score_);
              break;
            }
            case 80: {
              result.hasJamType = input.ReadInt32(ref result.jamType_);
              break;
            }
          }
        }
        
        return this;
      }


      public bool HasItemType {
        get { return result.hasItemType; }
      }
      public int ItemType {
        get { return result.ItemType; }
        set { SetItemType(value); }
      }
      public Builder SetItemType(int value) {
        PrepareBuilder();
        result.hasItemType = true;
        result.itemType_ = value;
        return this;
      }
      /// <summary>
      /// Both the flag and the value are reset, so the field drops out of output, equality, hashing
      /// and size.
      /// </summary>
      public Builder ClearItemType() {
        PrepareBuilder();
        result.hasItemType = false;
        result.itemType_ = 0;
        return this;
      }

      public bool HasColorType {
        get { return result.hasColorType; }
      }
      public int ColorType {
        get { return result.ColorType; }
        set { SetColorType(value); }
      }
      public Builder SetColorType(int value) {
        PrepareBuilder();
        result.hasColorType = true;
        result.colorType_ = value;
        return this;
      }
      public Builder ClearColorType() {
        PrepareBuilder();
        result.hasColorType = false;
        result.colorType_ = 0;
        return this;
      }

      public bool HasPositionX {
        get { return result.hasPositionX; }
      }
      public int PositionX {
        get { return result.PositionX; }
        set { SetPositionX(value); }
      }
      public Builder SetPositionX(int value) {
        PrepareBuilder();
        result.hasPositionX = true;
        result.positionX_ = value;
        return this;
      }
      public Builder ClearPositionX() {
        PrepareBuilder();
        result.hasPositionX = false;
        result.positionX_ = 0;
        return this;
      }

      public bool HasPositionY {
        get { return result.hasPositionY; }
      }
      public int PositionY {
        get { return result.PositionY; }
        set { SetPositionY(value); }
      }
      public Builder SetPositionY(int value) {
        PrepareBuilder();
        result.hasPositionY = true;
        result.positionY_ = value;
        return this;
      }
      public Builder ClearPositionY() {
        PrepareBuilder();
        result.hasPositionY = false;
        result.positionY_ = 0;
        return this;
      }

      public bool HasScore {
        get { return result.hasScore; }
      }
      public int Score {
        get { return result.Score; }
        set { SetScore(value); }
      }
      public Builder SetScore(int value) {
        PrepareBuilder();
        result.hasScore = true;
        result.score_ = value;
        return this;
      }
      public Builder ClearScore() {
        PrepareBuilder();
        result.hasScore = false;
        result.score_ = 0;
        return this;
      }

      public bool HasJamType {
        get { return result.hasJamType; }
      }
      public int JamType {
        get { return result.JamType; }
        set { SetJamType(value); }
      }
      public Builder SetJamType(int value) {
        PrepareBuilder();
        result.hasJamType = true;
        result.jamType_ = value;
        return this;
      }
      public Builder ClearJamType() {
        PrepareBuilder();
        result.hasJamType = false;
        result.jamType_ = 0;
        return this;
      }
    }
  }
  
}
