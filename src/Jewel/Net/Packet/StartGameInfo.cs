/*
 * Defines an immutable message carrying three optional integers (a maximum stage count, a selected
 * stage index and a selected item color) and its Builder, using the Google.ProtocolBuffers lite
 * runtime. Values reach a message only through the Builder, either by setters or by MergeFrom,
 * which reads fields from a coded stream. The Builder shares a read-only result until its first
 * change, then copies it, so a built message is not altered by later builder calls. Each field
 * keeps a presence flag beside its value, and serialization, size, equality and hashing all
 * consider only fields whose flag is set.
 */
using pb = global::Google.ProtocolBuffers;

namespace Jewel.Net.Packet {
  
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class StartGameInfo : pb::GeneratedMessageLite<StartGameInfo, StartGameInfo.Builder> {
    private StartGameInfo() { }
    
    /// <summary>
    /// Shared empty message with no field set; builders start from it, and merging it is a no-op.
    /// </summary>
    private static readonly StartGameInfo defaultInstance = new StartGameInfo().MakeReadOnly();
    /// <summary>
    /// Kept in ordinal order so Array.BinarySearch can look names up. Index 0 is max_stage_count, 1
    /// is selected_item_color and 2 is selected_stage_index.
    /// </summary>
    private static readonly string[] _startGameInfoFieldNames = new string[] { "max_stage_count", "selected_item_color", "selected_stage_index" };
    /// <summary>
    /// Parallel to the names array, so a name's index gives its wire tag, computed as field number
    /// times 8 plus wire type 0 (varint). For example, selected_item_color is field 3, so 3*8+0 =
    /// 24.
    /// </summary>
    private static readonly uint[] _startGameInfoFieldTags = new uint[] { 8, 24, 16 };
    
    public static StartGameInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override StartGameInfo DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override StartGameInfo ThisMessage {
      get { return this; }
    }

    /// <summary>
    /// Touching MJewel.Descriptor makes MJewel's static initializer run before this type is first
    /// used.
    /// </summary>
    static StartGameInfo() {
      object.ReferenceEquals(MJewel.Descriptor, null);
    }
    
    public const int MaxStageCountFieldNumber = 1;
    private bool hasMaxStageCount;
    private int maxStageCount_;
    public bool HasMaxStageCount {
      get { return hasMaxStageCount; }
    }
    public int MaxStageCount {
      get { return maxStageCount_; }
    }
    
    public const int SelectedStageIndexFieldNumber = 2;
    private bool hasSelectedStageIndex;
    private int selectedStageIndex_;
    public bool HasSelectedStageIndex {
      get { return hasSelectedStageIndex; }
    }
    public int SelectedStageIndex {
      get { return selectedStageIndex_; }
    }
    
    public const int SelectedItemColorFieldNumber = 3;
    private bool hasSelectedItemColor;
    private int selectedItemColor_;
    public bool HasSelectedItemColor {
      get { return hasSelectedItemColor; }
    }
    public int SelectedItemColor {
      get { return selectedItemColor_; }
    }
    
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    /// <summary>
    /// Fields are written in field-number order, and only when set. Names are picked by their
    /// sorted index, so field 2 uses index 2 and field 3 uses index 1.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _startGameInfoFieldNames;
      if (hasMaxStageCount) {
        output.WriteInt32(1, field_names[0], MaxStageCount);
      }
      if (hasSelectedStageIndex) {
        output.WriteInt32(2, field_names[2], SelectedStageIndex);
      }
      if (hasSelectedItemColor) {
        output.WriteInt32(3, field_names[1], SelectedItemColor);
      }
    }
    
    /// <summary>
    /// -1 means the size has not been computed yet; any other value is returned as is on later
    /// reads.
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
    /// Each set field adds its tag plus its varint value. For example, MaxStageCount = 5 costs 1
    /// tag byte and 1 value byte, 2 in total, while a negative int32 takes 10 value bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasMaxStageCount) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, MaxStageCount);
      }
      if (hasSelectedStageIndex) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, SelectedStageIndex);
      }
      if (hasSelectedItemColor) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SelectedItemColor);
      }
      memoizedSerializedSize = size;
      return size;
    }
    
    /// <summary>
    /// XORs the type's hash with each set value's hash, so unset fields leave the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasMaxStageCount) hash ^= maxStageCount_.GetHashCode();
      if (hasSelectedStageIndex) hash ^= selectedStageIndex_.GetHashCode();
      if (hasSelectedItemColor) hash ^= selectedItemColor_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Presence must match as well as value, so a field explicitly set to 0 is not equal to the
    /// same field left unset.
    /// </summary>
    public override bool Equals(object obj) {
      StartGameInfo other = obj as StartGameInfo;
      if (other == null) return false;
      if (hasMaxStageCount != other.hasMaxStageCount || (hasMaxStageCount && !maxStageCount_.Equals(other.maxStageCount_))) return false;
      if (hasSelectedStageIndex != other.hasSelectedStageIndex || (hasSelectedStageIndex && !selectedStageIndex_.Equals(other.selectedStageIndex_))) return false;
      if (hasSelectedItemColor != other.hasSelectedItemColor || (hasSelectedItemColor && !selectedItemColor_.Equals(other.selectedItemColor_))) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("max_stage_count", hasMaxStageCount, maxStageCount_, writer);
      PrintField("selected_stage_index", hasSelectedStageIndex, selectedStageIndex_, writer);
      PrintField("selected_item_color", hasSelectedItemColor, selectedItemColor_, writer);
    }
    
    /// <summary>
    /// Every ParseFrom overload builds through a fresh Builder and BuildParsed, and differs only in
    /// the input source.
    /// </summary>
    public static StartGameInfo ParseFrom(pb::ByteString data) {
      return CreateBuilder().MergeFrom(data).BuildParsed();
    }
    public static StartGameInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
    }
    public static StartGameInfo ParseFrom(byte[] data) {
      return CreateBuilder().MergeFrom(data).BuildParsed();
    }
    public static StartGameInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
    }
    public static StartGameInfo ParseFrom(global::System.IO.Stream input) {
      return CreateBuilder().MergeFrom(input).BuildParsed();
    }
    public static StartGameInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
    }
    /// <summary>
    /// Reads a length prefix first, so several messages can follow one another on a single stream.
    /// </summary>
    public static StartGameInfo ParseDelimitedFrom(global::System.IO.Stream input) {
      return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
    }
    public static StartGameInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
    }
    public static StartGameInfo ParseFrom(pb::ICodedInputStream input) {
      return CreateBuilder().MergeFrom(input).BuildParsed();
    }
    public static StartGameInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
    }
    private StartGameInfo MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(StartGameInfo prototype) {
      return new Builder(prototype);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<StartGameInfo, Builder> {
      /// <summary>
      /// While true, result may be shared with a built message or the default instance and must be
      /// copied before any write.
      /// </summary>
      private bool resultIsReadOnly;
      private StartGameInfo result;
      
      public Builder() {
        result = StartGameInfo.DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(StartGameInfo cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step that every mutator calls before writing. It swaps in a new message and
      /// merges the old values into it. When the old result is the default instance, MergeFrom
      /// returns at once, leaving the copy empty.
      /// </summary>
      private StartGameInfo PrepareBuilder() {
        if (resultIsReadOnly) {
          StartGameInfo original = result;
          result = new StartGameInfo();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result; 
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override StartGameInfo MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      public override Builder Clear() {
        result = StartGameInfo.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can be shared by the clone. A writable one is copied through MergeFrom
      /// so the two builders do not share a mutable message.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override StartGameInfo DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.StartGameInfo.DefaultInstance; }
      }
      
      /// <summary>
      /// Marks the result read-only before returning it, so the next setter copies it instead of
      /// changing the returned message.
      /// </summary>
      public override StartGameInfo BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Only another StartGameInfo is merged field by field here; any other message type goes to
      /// the base class.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is StartGameInfo) {
          return MergeFrom((StartGameInfo) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Copies only the fields set in other, so fields set here and unset there keep their current
      /// values.
      /// </summary>
      public override Builder MergeFrom(StartGameInfo other) {
        if (other == global::Jewel.Net.Packet.StartGameInfo.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasMaxStageCount) {
          MaxStageCount = other.MaxStageCount;
        }
        if (other.HasSelectedStageIndex) {
          SelectedStageIndex = other.SelectedStageIndex;
        }
        if (other.HasSelectedItemColor) {
          SelectedItemColor = other.SelectedItemColor;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the stream ends or an end-group tag appears, storing each known field
      /// into result.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag that comes with a field name is resolved by name. A known name is turned
          // into its wire tag through the parallel arrays, and an unknown name is passed to
          // ParseUnknownField.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_startGameInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _startGameInfoFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag with no name is not a valid field tag, so parsing stops with an error.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is nested as a group, and the builder
              // is returned without reading further.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // ReadInt32 writes into the field by reference, and its return value becomes the
              // presence flag.
              result.hasMaxStageCount = input.ReadInt32(ref result.maxStageCount_);
              break;
            }
            case 16: {
              result.hasSelectedStageIndex = input.ReadInt32(ref result.selectedStageIndex_);
              break;
            }
            case 24: {
              result.hasSelectedItemColor = input.ReadInt32(ref result.selectedItemColor_);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public bool HasMaxStageCount {
        get { return result.hasMaxStageCount; }
      }
      public int MaxStageCount {
        get { return result.MaxStageCount; }
        set { SetMaxStageCount(value); }
      }
      /// <summary>
      /// Setting a value, even 0, marks the field present, so it will be serialized and counted in
      /// equality.
      /// </summary>
      public Builder SetMaxStageCount(int value) {
        PrepareBuilder();
        result.hasMaxStageCount = true;
        result.maxStageCount_ = value;
        return this;
      }
      /// <summary>
      /// Clearing resets the value to 0 and drops the presence flag, so the field is left out of
      /// output and equality.
      /// </summary>
      public Builder ClearMaxStageCount() {
        PrepareBuilder();
        result.hasMaxStageCount = false;
        result.maxStageCount_ = 0;
        return this;
      }
      
      public bool HasSelectedStageIndex {
        get { return result.hasSelectedStageIndex; }
      }
      public int SelectedStageIndex {
        get { return result.SelectedStageIndex; }
        set { SetSelectedStageIndex(value); }
      }
      /// <summary>
      /// Same copy-then-set pattern as SetMaxStageCount, for field 2.
      /// </summary>
      public Builder SetSelectedStageIndex(int value) {
        PrepareBuilder();
        result.hasSelectedStageIndex = true;
        result.selectedStageIndex_ = value;
        return this;
      }
      /// <summary>
      /// Drops the presence flag for field 2 and zeroes its value, after the result has been made
      /// writable.
      /// </summary>
      public Builder ClearSelectedStageIndex() {
        PrepareBuilder();
        result.hasSelectedStageIndex = false;
        result.selectedStageIndex_ = 0;
        return this;
      }
      
      public bool HasSelectedItemColor {
        get { return result.hasSelectedItemColor; }
      }
      public int SelectedItemColor {
        get { return result.SelectedItemColor; }
        set { SetSelectedItemColor(value); }
      }
      /// <summary>
      /// Same copy-then-set pattern, for field 3 (wire tag 24).
      /// </summary>
      public Builder SetSelectedItemColor(int value) {
        PrepareBuilder();
        result.hasSelectedItemColor = true;
        result.selectedItemColor_ = value;
        return this;
      }
      /// <summary>
      /// Drops the presence flag for field 3 and zeroes its value, after the result has been made
      /// writable.
      /// </summary>
      public Builder ClearSelectedItemColor() {
        PrepareBuilder();
        result.hasSelectedItemColor = false;
        result.selectedItemColor_ = 0;
        return this;
      }
    }
  }
  
  #endregion
}
