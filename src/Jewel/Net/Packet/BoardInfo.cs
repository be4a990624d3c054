/*
 * Defines a protocol buffer lite message with two repeated ItemInfo lists and two optional int32
 * counts, together with its builder. Parsing runs through a fresh Builder, which reads tags from a
 * coded stream into a mutable instance and then freezes it. Serialization caches the encoded size
 * and writes the fields in field-number order. The Builder shares an immutable message until its
 * first change and then copies it, so later builder calls copy rather than alter a built message
 * or the shared default. Equality and hashing look only at fields that are set and at list
 * contents.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;

namespace Jewel.Net.Packet {

	#region Messages

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public sealed class BoardInfo : global::Google.ProtocolBuffers.GeneratedMessageLite<BoardInfo, BoardInfo.Builder> {
	  private BoardInfo() { }
	  /// <summary>
	  /// Built once with both lists frozen by MakeReadOnly. Every new Builder starts by pointing at
	  /// this shared instance.
	  /// </summary>
	  private static readonly BoardInfo defaultInstance = new BoardInfo().MakeReadOnly();
	  /// <summary>
	  /// The names are sorted ordinally so MergeFrom can BinarySearch them. Each index pairs with
	  /// the same index in the tags array, so the order is alphabetical, not by field number.
	  /// </summary>
	  private static readonly string[] _boardInfoFieldNames = new string[] { "board_item_list", "increase_jam_item_list", "total_jam_count", "turn_use_count" };
	  /// <summary>
	  /// Each tag is the field number shifted left by three, ORed with the wire type. Field 1,
	  /// length-delimited: 1*8+2=10. Field 2, varint: 16. Field 5: 5*8+2=42. Field 6: 48.
	  /// </summary>
	  private static readonly uint[] _boardInfoFieldTags = new uint[] { 10, 42, 48, 16 };

	  public static BoardInfo DefaultInstance {
	    get { return defaultInstance; }
	  }

	  public override BoardInfo DefaultInstanceForType {
	    get { return DefaultInstance; }
	  }

	  protected override BoardInfo ThisMessage {
	    get { return this; }
	  }

	  public const int BoardItemListFieldNumber = 1;
	  /// <summary>
	  /// The list can be frozen in place by MakeReadOnly, which happens once the message is built.
	  /// </summary>
	  private global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo> boardItemList_ = new global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo>();
	  public scg::IList<global::Jewel.Net.Packet.ItemInfo> BoardItemListList { 
		  get { return boardItemList_; }
	  }
	  public int BoardItemListCount {
	    get { return boardItemList_.Count; }
	  }
	  public global::Jewel.Net.Packet.ItemInfo GetBoardItemList(int index) {
		  return boardItemList_[index];
	  }

	  public const int TurnUseCountFieldNumber = 2;
	  /// <summary>
	  /// The flag is kept apart from the value so an explicit 0 can be told from an unset field;
	  /// TurnUseCount returns 0 in both cases.
	  /// </summary>
	  private bool hasTurnUseCount;
	  private int turnUseCount_;
	  public bool HasTurnUseCount {
	    get { return hasTurnUseCount; }
	  }
	  public int TurnUseCount {
	    get { return turnUseCount_; }
	  }

	  public const int IncreaseJamItemListFieldNumber = 5;
	  private global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo> increaseJamItemList_ = new global::Google.ProtocolBuffers.Collections.PopsicleList<global::Jewel.Net.Packet.ItemInfo>();
	  public scg::IList<global::Jewel.Net.Packet.ItemInfo> IncreaseJamItemListList { 
		  get { return increaseJamItemList_; }
	  }
	  public int IncreaseJamItemListCount {
	    get { return increaseJamItemList_.Count; }
	  }
	  public global::Jewel.Net.Packet.ItemInfo GetIncreaseJamItemList(int index) {
		  return increaseJamItemList_[index];
	  }

	  public const int TotalJamCountFieldNumber = 6;
	  private bool hasTotalJamCount;
	  private int totalJamCount_;
	  public bool HasTotalJamCount {
	    get { return hasTotalJamCount; }
	  }
	  public int TotalJamCount {
	    get { return totalJamCount_; }
	  }

	  /// <summary>
	  /// The message has no required fields, so it is always initialized.
	  /// </summary>
	  public override bool IsInitialized {
	    get {
	      return true;
	    }
	  }
	  
	  public override void WriteTo(pb::ICodedOutputStream output) {
	    // Fills the size memo before writing, or returns at once if the size was already computed.
	    CalcSerializedSize();
	    string[] field_names = _boardInfoFieldNames;
	    // Empty lists and unset scalars write nothing, so the default message encodes to zero
	    // bytes.
	    if (boardItemList_.Count > 0) {
	      // The field_names index follows the alphabetical array, which is why field 2 uses [3]
	      // and field 5 uses [1].
	      output.WriteMessageArray(1, field_names[0], boardItemList_);
	    }
	    if (hasTurnUseCount) {
	      output.WriteInt32(2, field_names[3], TurnUseCount);
	    }
	    if (increaseJamItemList_.Count > 0) {
	      output.WriteMessageArray(5, field_names[1], increaseJamItemList_);
	    }
	    if (hasTotalJamCount) {
	      output.WriteInt32(6, field_names[2], TotalJamCount);
	    }
	  }
	  
	  /// <summary>
	  /// A value of -1 means the size is not yet computed, since real sizes are zero or more.
	  /// Nothing here resets it, so it stays valid only while the instance is not changed after it
	  /// was first sized.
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
	  /// Example: one ItemInfo whose body is 4 bytes, plus TurnUseCount 3. The item costs 1 tag
	  /// byte, 1 length byte and 4 body bytes, so 6. The int costs 1 tag byte and 1 varint byte, so
	  /// 2. The total is 8.
	  /// </summary>
	  private int CalcSerializedSize() {
	    int size = memoizedSerializedSize;
	    if (size != -1) return size;
	    
	    size = 0;
		foreach (global::Jewel.Net.Packet.ItemInfo element in BoardItemListList) {
		  size += pb::CodedOutputStream.ComputeMessageSize(1, element);
		}
		if (hasTurnUseCount) {
		  size += pb::CodedOutputStream.ComputeInt32Size(2, TurnUseCount);
		}
		foreach (global::Jewel.Net.Packet.ItemInfo element in IncreaseJamItemListList) {
		  size += pb::CodedOutputStream.ComputeMessageSize(5, element);
		}
		if (hasTotalJamCount) {
		  size += pb::CodedOutputStream.ComputeInt32Size(6, TotalJamCount);
		}
	    memoizedSerializedSize = size;
	    return size;
	  }
	  public override int GetHashCode() {
	    // XOR ignores element order, and an item that appears twice cancels itself out. Equal
	    // messages still hash equally, because Equals requires the same items in the same order.
	    // Starting from the type's hash keeps an empty message's hash nonzero.
	    int hash = GetType().GetHashCode();
	    foreach(global::Jewel.Net.Packet.ItemInfo i in boardItemList_)
	      hash ^= i.GetHashCode();
	    if (hasTurnUseCount) hash ^= turnUseCount_.GetHashCode();
	    foreach(global::Jewel.Net.Packet.ItemInfo i in increaseJamItemList_)
	      hash ^= i.GetHashCode();
	    if (hasTotalJamCount) hash ^= totalJamCount_.GetHashCode();
	    return hash;
	  }

	  public override bool Equals(object obj) {
	    BoardInfo other = obj as BoardInfo;
	    if (other == null) return false;
	    // Lists must match in count and then element by element in order.
	    if (boardItemList_.Count != other.boardItemList_.Count) return false;
	    for (int ix = 0; ix < boardItemList_.Count; ix++) {
	        if (!boardItemList_[ix].Equals(other.boardItemList_[ix])) return false;
	    }
	    // The presence flags must match, and the values are compared only when both are set.
	    if (hasTurnUseCount != other.hasTurnUseCount ||
	        (hasTurnUseCount && !turnUseCount_.Equals(other.turnUseCount_))) return false;
	    if (increaseJamItemList_.Count != other.increaseJamItemList_.Count) return false;
	    for (int ix = 0; ix < increaseJamItemList_.Count; ix++) {
	        if (!increaseJamItemList_[ix].Equals(other.increaseJamItemList_[ix])) return false;
	    }
	    if (hasTotalJamCount != other.hasTotalJamCount ||
	        (hasTotalJamCount && !totalJamCount_.Equals(other.totalJamCount_))) return false;
	    return true;
	  }

	  /// <summary>
	  /// Fields print in field-number order, not in the order of the names array.
	  /// </summary>
	  public override void PrintTo(global::System.IO.TextWriter writer) {
    PrintField("board_item_list", boardItemList_, writer);
    PrintField("turn_use_count", hasTurnUseCount, turnUseCount_, writer);
    PrintField("increase_jam_item_list", increaseJamItemList_, writer);
    PrintField("total_jam_count", hasTotalJamCount, totalJamCount_, writer);
	  }
	  
	  /// <summary>
	  /// Each overload merges the input into a fresh builder and calls BuildParsed. The Delimited
	  /// variants read a length prefix before the message.
	  /// </summary>
	  public static BoardInfo ParseFrom(pb::ByteString data) {
	    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
	    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(byte[] data) {
	    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
	    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(global::System.IO.Stream input) {
	    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
	    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
	  }
	  public static BoardInfo ParseDelimitedFrom(global::System.IO.Stream input) {
	    return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
	  }
	  public static BoardInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
	    return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(pb::ICodedInputStream input) {
	    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
	  }
	  public static BoardInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
	    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
	  }

	  /// <summary>
	  /// Freezes both lists in place and returns the same instance. It is used for the default
	  /// instance and by BuildPartial.
	  /// </summary>
	  private BoardInfo MakeReadOnly() {
	    boardItemList_.MakeReadOnly();
	    increaseJamItemList_.MakeReadOnly();
	    return this;
	  }
	  public static Builder CreateBuilder() { return new Builder(); }
	  public override Builder ToBuilder() { return CreateBuilder(this); }
	  public override Builder CreateBuilderForType() { return new Builder(); }
	  public static Builder CreateBuilder(BoardInfo prototype) {
	    return new Builder(prototype);
	  }

	  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	  public sealed class Builder : global::Google.ProtocolBuffers.GeneratedBuilderLite<BoardInfo, Builder> {
	    /// <summary>
	    /// True while result is shared (the default, a prototype, or an already built message), so
	    /// it must be copied before any change.
	    /// </summary>
	    private bool resultIsReadOnly;
	    private BoardInfo result;

	    public Builder() {
	      result = DefaultInstance;
	      resultIsReadOnly = true;
	    }
	    /// <summary>
	    /// The prototype is shared, not copied, until the builder's first change.
	    /// </summary>
	    internal Builder(BoardInfo cloneFrom) {
	      result = cloneFrom;
	      resultIsReadOnly = true;
	    }

	    protected override Builder ThisBuilder {
	      get { return this; }
	    }

	    /// <summary>
	    /// Copy-on-write: a new empty instance replaces the shared one. The flag is cleared before
	    /// MergeFrom(original), so MergeFrom's own PrepareBuilder call sees false and does not
	    /// recurse. Lists from original are appended into the fresh lists, and scalars are copied
	    /// only when set.
	    /// </summary>
	    private BoardInfo PrepareBuilder() {
	      if (resultIsReadOnly) {
	        BoardInfo original = result;
	        result = new BoardInfo();
	        resultIsReadOnly = false;
	        MergeFrom(original);
	      }
	      return result;
	    }

	    public override bool IsInitialized {
	      get { return result.IsInitialized; }
	    }

	    protected override BoardInfo MessageBeingBuilt {
	      get { return PrepareBuilder(); }
	    }

	    /// <summary>
	    /// Drops the current result and points back at the shared default; nothing is copied.
	    /// </summary>
	    public override Builder Clear() {
	      result = DefaultInstance;
	      resultIsReadOnly = true;
	      return this;
	    }

	    /// <summary>
	    /// A read-only result can be shared by the clone. A mutable one is copied through
	    /// MergeFrom, because otherwise two builders would edit the same instance.
	    /// </summary>
	    public override Builder Clone() {
	      if (resultIsReadOnly) {
	        return new Builder(result);
	      } else {
	        return new Builder().MergeFrom(result);
	      }
	    }

	    public override BoardInfo DefaultInstanceForType {
	      get { return global::Jewel.Net.Packet.BoardInfo.DefaultInstance; }
	    }

	    /// <summary>
	    /// Freezing the result and marking it read-only makes the next change on this builder copy
	    /// first, leaving the returned message untouched. Repeated calls with no change in between
	    /// return the same instance.
	    /// </summary>
	    public override BoardInfo BuildPartial() {
	      if (resultIsReadOnly) {
	        return result;
	      }
	      resultIsReadOnly = true;
	      return result.MakeReadOnly();
	    }

	    public override Builder MergeFrom(pb::IMessageLite other) {
	      // Any other kind of lite message goes to the base implementation.
	      if (other is BoardInfo) {
	        return MergeFrom((BoardInfo) other);
	      } else {
	        base.MergeFrom(other);
	        return this;
	      }
	    }

	    public override Builder MergeFrom(BoardInfo other) {
	      // Merging the default adds nothing, so a reference check skips the copy that
	      // PrepareBuilder would otherwise make.
	      if (other == global::Jewel.Net.Packet.BoardInfo.DefaultInstance) return this;
	      PrepareBuilder();
	      // Lists append: merging a message with 2 items into a builder holding 3 gives 5. Scalars
	      // overwrite only when they are set in other.
	      if (other.boardItemList_.Count != 0) {
	        result.boardItemList_.Add(other.boardItemList_);
	      }
	      if (other.HasTurnUseCount) {
	        TurnUseCount = other.TurnUseCount;
	      }
	      if (other.increaseJamItemList_.Count != 0) {
	        result.increaseJamItemList_.Add(other.increaseJamItemList_);
	      }
	      if (other.HasTotalJamCount) {
	        TotalJamCount = other.TotalJamCount;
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
	      // ReadTag returns false at the end of input, which ends the loop normally.
	      while (input.ReadTag(out tag, out field_name)) {
	        // A zero tag with a name means the stream gave the field by name. The name is mapped
	        // to its binary tag through the sorted names array, and unknown names are skipped.
	        if(tag == 0 && field_name != null) {
	          int field_ordinal = global::System.Array.BinarySearch(_boardInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
	          if(field_ordinal >= 0)
	            tag = _boardInfoFieldTags[field_ordinal];
	          else {
	            ParseUnknownField(input, extensionRegistry, tag, field_name);
	            continue;
	          }
	        }
	        switch (tag) {
	          // A zero tag with no name is never valid, so parsing fails.
	          case 0: {
	            throw pb::InvalidProtocolBufferException.InvalidTag();
	          }
	          default: {
	            // An end-group tag ends this message when it is embedded as a group. Any other
	            // unknown tag is handed to ParseUnknownField.
	            if (pb::WireFormat.IsEndGroupTag(tag)) {
	              return this;
	            }
	            ParseUnknownField(input, extensionRegistry, tag, field_name);
	            break;
	          }
	          case 10: {
	            // Parsed items are appended to the list's current contents, so repeated
	            // occurrences of field 1 accumulate.
	            input.ReadMessageArray(tag, field_name, result.boardItemList_, global::Jewel.Net.Packet.ItemInfo.DefaultInstance, extensionRegistry);
	            break;
	          }
	          case 16: {
	            // ReadInt32 writes straight into the result's field, and its return value becomes
	            // the presence flag.
	            result.hasTurnUseCount = input.ReadInt32(ref result.turnUseCount_);
	            break;
	          }
	          case 42: {
	            input.ReadMessageArray(tag, field_name, result.increaseJamItemList_, global::Jewel.Net.Packet.ItemInfo.DefaultInstance, extensionRegistry);
	            break;
	          }
	          case 48: {
	            result.hasTotalJamCount = input.ReadInt32(ref result.totalJamCount_);
	            break;
	          }
	        }
	      }

	      return this;
	    }

	    public pbc::IPopsicleList<global::Jewel.Net.Packet.ItemInfo> BoardItemListList { 
	      // The getter prepares a private copy because the caller may change the returned list.
	      // The count and indexed getters read result directly and never trigger a copy.
	      get { return PrepareBuilder().boardItemList_; }
	    }
	    public int BoardItemListCount {
	      get { return result.BoardItemListCount; }
	    }
	    public global::Jewel.Net.Packet.ItemInfo GetBoardItemList(int index) {
	      return result.GetBoardItemList(index);
	    }
	    public Builder SetBoardItemList(int index, global::Jewel.Net.Packet.ItemInfo value) {
	      // A null value is rejected before any copy is made.
	      pb::ThrowHelper.ThrowIfNull(value, "value");
	      PrepareBuilder();
	      result.boardItemList_[index] = value;
	      return this;
	    }
	    public Builder SetBoardItemList(int index, global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
	      pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
	      PrepareBuilder();
	      // The item builder is built at call time, and the built message is what gets stored.
	      result.boardItemList_[index] = builderForValue.Build();
	      return this;
	    }
	    public Builder AddBoardItemList(global::Jewel.Net.Packet.ItemInfo value) {
	      pb::ThrowHelper.ThrowIfNull(value, "value");
	      PrepareBuilder();
	      result.boardItemList_.Add(value);
	      return this;
	    }
	    public Builder AddBoardItemList(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
	      pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
	      PrepareBuilder();
	      result.boardItemList_.Add(builderForValue.Build());
	      return this;
	    }
	    public Builder AddRangeBoardItemList(scg::IEnumerable<global::Jewel.Net.Packet.ItemInfo> values) {
	      PrepareBuilder();
	      // Unlike the single-item adds, this makes no null check on values here.
	      result.boardItemList_.Add(values);
	      return this;
      }
	    public Builder ClearBoardItemList() {
	      PrepareBuilder();
	      result.boardItemList_.Clear();
	      return this;
	    }

	    public bool HasTurnUseCount {
	      get { return result.hasTurnUseCount; }
	    }
	    public int TurnUseCount {
	      get { return result.TurnUseCount; }
	      // The setter goes through SetTurnUseCount, so assigning even 0 marks the field present
	      // and it gets written.
	      set { SetTurnUseCount(value); }
	    }
	    public Builder SetTurnUseCount(int value) {
	      PrepareBuilder();
	      result.hasTurnUseCount = true;
	      result.turnUseCount_ = value;
	      return this;
	    }
	    public Builder ClearTurnUseCount() {
	      PrepareBuilder();
	      // Resets both the flag and the value, so Equals, hashing and WriteTo treat the field as
	      // unset.
	      result.hasTurnUseCount = false;
	      result.turnUseCount_ = 0;
	      return this;
	    }

	    public pbc::IPopsicleList<global::Jewel.Net.Packet.ItemInfo> IncreaseJamItemListList { 
	      // Same copy-before-hand-out rule as BoardItemListList.
	      get { return PrepareBuilder().increaseJamItemList_; }
	    }
	    public int IncreaseJamItemListCount {
	      get { return result.IncreaseJamItemListCount; }
	    }
	    public global::Jewel.Net.Packet.ItemInfo GetIncreaseJamItemList(int index) {
	      return result.GetIncreaseJamItemList(index);
	    }
	    public Builder SetIncreaseJamItemList(int index, global::Jewel.Net.Packet.ItemInfo value) {
	      pb::ThrowHelper.ThrowIfNull(value, "value");
	      PrepareBuilder();
	      result.increaseJamItemList_[index] = value;
	      return this;
	    }
	    public Builder SetIncreaseJamItemList(int index, global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
	      pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
	      PrepareBuilder();
	      result.increaseJamItemList_[index] = builderForValue.Build();
	      return this;
	    }
	    public Builder AddIncreaseJamItemList(global::Jewel.Net.Packet.ItemInfo value) {
	      pb::ThrowHelper.ThrowIfNull(value, "value");
	      PrepareBuilder();
	      result.increaseJamItemList_.Add(value);
	      return this;
	    }
	    public Builder AddIncreaseJamItemList(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
	      pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
	      PrepareBuilder();
	      result.increaseJamItemList_.Add(builderForValue.Build());
	      return this;
	    }
	    public Builder AddRangeIncreaseJamItemList(scg::IEnumerable<global::Jewel.Net.Packet.ItemInfo> values) {
	      PrepareBuilder();
	      result.increaseJamItemList_.Add(values);
	      return this;
      }
	    public Builder ClearIncreaseJamItemList() {
	      PrepareBuilder();
	      result.increaseJamItemList_.Clear();
	      return this;
	    }

	    public bool HasTotalJamCount {
	      get { return result.hasTotalJamCount; }
	    }
	    public int TotalJamCount {
	      get { return result.TotalJamCount; }
	      set { SetTotalJamCount(value); }
	    }
	    /// <summary>
	    /// Marks the field present, so a value of 0 is still serialized as field 6.
	    /// </summary>
	    public Builder SetTotalJamCount(int value) {
	      PrepareBuilder();
	      result.hasTotalJamCount = true;
	      result.totalJamCount_ = value;
	      return this;
	    }
	    public Builder ClearTotalJamCount() {
	      PrepareBuilder();
	      // Resetting to unset, with value 0, drops field 6 from the output and from equality.
	      result.hasTotalJamCount = false;
	      result.totalJamCount_ = 0;
	      return this;
	    }
	  }
	  /// <summary>
	  /// Reading MJewel.Descriptor forces that type's static initialization before BoardInfo is
	  /// first used; the comparison's result is discarded.
	  /// </summary>
	  static BoardInfo() {
	    object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
	  }
	}
	
	#endregion
	
}
