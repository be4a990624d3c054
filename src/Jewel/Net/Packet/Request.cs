/*
 * Defines a protocol-buffers lite message for one game packet and the builder that creates it. The
 * message holds an integer command, an operator-code enum and ten optional sub-messages. Each
 * field pairs a presence flag with a backing value, and only flagged fields are serialized, sized,
 * hashed, compared or printed. When a sub-message is unset, its getter falls back to that
 * sub-type's default instance. The nested Builder shares an existing instance until its first
 * change, then copies it. It also parses wire input by tag into the same private fields. Static
 * ParseFrom helpers run a fresh builder over the input and return the finished message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Jewel.Net.Packet {
  #region Messages
  /// <summary>
  /// Outside code cannot construct this type directly; instances come from DefaultInstance,
  /// ParseFrom or a Builder. The Builder's code writes the private fields and presence flags below
  /// directly, so each flag and its backing field must always change together.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Request : pb::GeneratedMessageLite<Request, Request.Builder> {
    private Request() { }
    /// <summary>
    /// The shared empty message, with every presence flag false. Builders start from it by
    /// reference. Builder.MergeFrom(Request) recognizes it and skips it, and PrepareBuilder copies
    /// before any write, so this instance is never changed.
    /// </summary>
    private static readonly Request defaultInstance = new Request().MakeReadOnly();
    /// <summary>
    /// Sorted in ordinal order because Builder.MergeFrom looks names up with Array.BinarySearch and
    /// StringComparer.Ordinal; a name added out of order would make lookups miss. WriteTo indexes
    /// this array by position, for example cmd_req at 2 and start_game_info at 11.
    /// </summary>
    private static readonly string[] _requestFieldNames = new string[] { "account_info", "board_info", "cmd_req", "display_item_info", "error_info", "finish_game_info", "item_match_info", "item_switching_info", "operator_code", "rematching_info", "result_info", "start_game_info" };
    /// <summary>
    /// Parallel to _requestFieldNames: each entry is that field's wire tag, (field number &lt;&lt;
    /// 3) | wire type. For example, account_info is field 5 with length-delimited type 2, so its
    /// tag is 5*8+2 = 42. Reordering one array without the other would map names to the wrong tags.
    /// </summary>
    private static readonly uint[] _requestFieldTags = new uint[] { 42, 74, 8, 58, 18, 82, 50, 66, 24, 130, 122, 162 };
    
    public static Request DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override Request DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    /// <summary>
    /// Lets the generic base class reach this instance as a Request without casting.
    /// </summary>
    protected override Request ThisMessage {
      get { return this; }
    }
    
    #region 패킷 커맨드
    /// <summary>
    /// Written as a varint (wire type 0), so its tag is 1&lt;&lt;3|0 = 8, the case that reads it in
    /// Builder.MergeFrom.
    /// </summary>
    public const int CmdReqFieldNumber = 1;
    /// <summary>
    /// Only while this is true is CmdReq written, sized, hashed, compared or printed, so an
    /// explicit 0 with the flag set still goes on the wire.
    /// </summary>
    private bool hasCmdReq;
    private int cmdReq_;
    public bool HasCmdReq {
      get { return hasCmdReq; }
    }
    /// <summary>
    /// Returns 0 when unset; use HasCmdReq to tell an explicit 0 from absence.
    /// </summary>
    public int CmdReq {
      get { return cmdReq_; }
    }
    #endregion
    
    #region 오류 정보
    /// <summary>
    /// Length-delimited (wire type 2), giving tag 2&lt;&lt;3|2 = 18.
    /// </summary>
    public const int ErrorInfoFieldNumber = 2;
    private bool hasErrorInfo;
    /// <summary>
    /// Null until set, and null again after ClearErrorInfo. Every shown path that sets hasErrorInfo
    /// stores a non-null value here.
    /// </summary>
    private global::Jewel.Net.Packet.ErrorInfo errorInfo_;
    public bool HasErrorInfo {
      get { return hasErrorInfo; }
    }
    /// <summary>
    /// Never returns null: an unset field yields ErrorInfo.DefaultInstance, so presence must be
    /// tested with HasErrorInfo rather than by comparing the result.
    /// </summary>
    public global::Jewel.Net.Packet.ErrorInfo ErrorInfo {
      get { return errorInfo_ ?? global::Jewel.Net.Packet.ErrorInfo.DefaultInstance; }
    }
    #endregion
    
    #region 오퍼레이터 코드
    /// <summary>
    /// A varint enum field; its tag is 3&lt;&lt;3|0 = 24.
    /// </summary>
    public const int OperatorCodeFieldNumber = 3;
    private bool hasOperatorCode;
    /// <summary>
    /// While HasOperatorCode is false, OperatorCode still reports kExChangeAccountInfo, the same
    /// value ClearOperatorCode restores.
    /// </summary>
    private global::Jewel.Net.Packet.OpCodes operatorCode_ = global::Jewel.Net.Packet.OpCodes.kExChangeAccountInfo;
    public bool HasOperatorCode {
      get { return hasOperatorCode; }
    }
    public global::Jewel.Net.Packet.OpCodes OperatorCode {
      get { return operatorCode_; }
    }
    #endregion
    
    #region 계정 정보
    /// <summary>
    /// Tag 5&lt;&lt;3|2 = 42. No field uses number 4.
    /// </summary>
    public const int AccountInfoFieldNumber = 5;
    private bool hasAccountInfo;
    private global::Jewel.Net.Packet.AccountInfo accountInfo_;
    public bool HasAccountInfo {
      get { return hasAccountInfo; }
    }
    public global::Jewel.Net.Packet.AccountInfo AccountInfo {
      get { return accountInfo_ ?? global::Jewel.Net.Packet.AccountInfo.DefaultInstance; }
    }
    #endregion
    
    #region 아이템 맞춤 정보
    /// <summary>
    /// Tag 6&lt;&lt;3|2 = 50.
    /// </summary>
    public const int ItemMatchInfoFieldNumber = 6;
    private bool hasItemMatchInfo;
    private global::Jewel.Net.Packet.ItemMatchInfo itemMatchInfo_;
    public bool HasItemMatchInfo {
      get { return hasItemMatchInfo; }
    }
    public global::Jewel.Net.Packet.ItemMatchInfo ItemMatchInfo {
      get { return itemMatchInfo_ ?? global::Jewel.Net.Packet.ItemMatchInfo.DefaultInstance; }
    }
    #endregion
    
    #region 중앙 출력용 아이템 정보
    /// <summary>
    /// Tag 7&lt;&lt;3|2 = 58. This field holds the ItemInfo type, not a type named after the field.
    /// </summary>
    public const int DisplayItemInfoFieldNumber = 7;
    private bool hasDisplayItemInfo;
    private global::Jewel.Net.Packet.ItemInfo displayItemInfo_;
    public bool HasDisplayItemInfo {
      get { return hasDisplayItemInfo; }
    }
    public global::Jewel.Net.Packet.ItemInfo DisplayItemInfo {
      get { return displayItemInfo_ ?? global::Jewel.Net.Packet.ItemInfo.DefaultInstance; }
    }
    #endregion
    
    #region 아이템 스위치 정보
    /// <summary>
    /// Tag 8&lt;&lt;3|2 = 66.
    /// </summary>
    public const int ItemSwitchingInfoFieldNumber = 8;
    private bool hasItemSwitchingInfo;
    private global::Jewel.Net.Packet.ItemSwitchingInfo itemSwitchingInfo_;
    public bool HasItemSwitchingInfo {
      get { return hasItemSwitchingInfo; }
    }
    public global::Jewel.Net.Packet.ItemSwitchingInfo ItemSwitchingInfo {
      get { return itemSwitchingInfo_ ?? global::Jewel.Net.Packet.ItemSwitchingInfo.DefaultInstance; }
    }
    #endregion
    
    #region 보드 정보
    /// <summary>
    /// Tag 9&lt;&lt;3|2 = 74.
    /// </summary>
    public const int BoardInfoFieldNumber = 9;
    private bool hasBoardInfo;
    private global::Jewel.Net.Packet.BoardInfo boardInfo_;
    public bool HasBoardInfo {
      get { return hasBoardInfo; }
    }
    public global::Jewel.Net.Packet.BoardInfo BoardInfo {
      get { return boardInfo_ ?? global::Jewel.Net.Packet.BoardInfo.DefaultInstance; }
    }
    #endregion
    
    #region 게임 종료 정보
    /// <summary>
    /// Tag 10&lt;&lt;3|2 = 82.
    /// </summary>
    public const int FinishGameInfoFieldNumber = 10;
    private bool hasFinishGameInfo;
    private global::Jewel.Net.Packet.FinishGameInfo finishGameInfo_;
    public bool HasFinishGameInfo {
      get { return hasFinishGameInfo; }
    }
    public global::Jewel.Net.Packet.FinishGameInfo FinishGameInfo {
      get { return finishGameInfo_ ?? global::Jewel.Net.Packet.FinishGameInfo.DefaultInstance; }
    }
    #endregion
    
    #region 결과 정보
    /// <summary>
    /// Tag 15&lt;&lt;3|2 = 122, the largest tag here that still fits in one varint byte.
    /// </summary>
    public const int ResultInfoFieldNumber = 15;
    private bool hasResultInfo;
    private global::Jewel.Net.Packet.ResultInfo resultInfo_;
    public bool HasResultInfo {
      get { return hasResultInfo; }
    }
    public global::Jewel.Net.Packet.ResultInfo ResultInfo {
      get { return resultInfo_ ?? global::Jewel.Net.Packet.ResultInfo.DefaultInstance; }
    }
    #endregion
    
    #region 게임 재매칭 정보
    /// <summary>
    /// Tag 16&lt;&lt;3|2 = 130. Because that is above 127, the tag takes two bytes on the wire.
    /// </summary>
    public const int RematchingInfoFieldNumber = 16;
    private bool hasRematchingInfo;
    private global::Jewel.Net.Packet.RematchingInfo rematchingInfo_;
    public bool HasRematchingInfo {
      get { return hasRematchingInfo; }
    }
    public global::Jewel.Net.Packet.RematchingInfo RematchingInfo {
      get { return rematchingInfo_ ?? global::Jewel.Net.Packet.RematchingInfo.DefaultInstance; }
    }
    #endregion
    
    #region 게임시작 정보
    /// <summary>
    /// Tag 20&lt;&lt;3|2 = 162, also a two-byte tag.
    /// </summary>
    public const int StartGameInfoFieldNumber = 20;
    private bool hasStartGameInfo;
    private global::Jewel.Net.Packet.StartGameInfo startGameInfo_;
    public bool HasStartGameInfo {
      get { return hasStartGameInfo; }
    }
    public global::Jewel.Net.Packet.StartGameInfo StartGameInfo {
      get { return startGameInfo_ ?? global::Jewel.Net.Packet.StartGameInfo.DefaultInstance; }
    }
    #endregion
    
    /// <summary>
    /// There are no required fields, so this reports complete whatever combination of fields is
    /// set.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    /// <summary>
    /// Writes only flagged fields, in ascending field-number order (1, 2, 3, 5 … 20). The second
    /// argument is that field's name, taken from the alphabetical array by index.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Fills memoizedSerializedSize before any field is written; the returned count is not used
      // here.
      CalcSerializedSize();
      string[] field_names = _requestFieldNames;
      if (hasCmdReq) {
        output.WriteInt32(1, field_names[2], CmdReq);
      }
      if (hasErrorInfo) {
        output.WriteMessage(2, field_names[4], ErrorInfo);
      }
      if (hasOperatorCode) {
        // An enum is passed both as its int value, which goes on the wire, and as the enum value
        // itself.
        output.WriteEnum(3, field_names[8], (int) OperatorCode, OperatorCode);
      }
      if (hasAccountInfo) {
        output.WriteMessage(5, field_names[0], AccountInfo);
      }
      if (hasItemMatchInfo) {
        output.WriteMessage(6, field_names[6], ItemMatchInfo);
      }
      if (hasDisplayItemInfo) {
        output.WriteMessage(7, field_names[3], DisplayItemInfo);
      }
      if (hasItemSwitchingInfo) {
        output.WriteMessage(8, field_names[7], ItemSwitchingInfo);
      }
      if (hasBoardInfo) {
        output.WriteMessage(9, field_names[1], BoardInfo);
      }
      if (hasFinishGameInfo) {
        output.WriteMessage(10, field_names[5], FinishGameInfo);
      }
      if (hasResultInfo) {
        output.WriteMessage(15, field_names[10], ResultInfo);
      }
      if (hasRematchingInfo) {
        output.WriteMessage(16, field_names[9], RematchingInfo);
      }
      if (hasStartGameInfo) {
        output.WriteMessage(20, field_names[11], StartGameInfo);
      }
    }
    
    /// <summary>
    /// -1 means not yet counted. Any real size is 0 or more (an empty message is 0), so the
    /// sentinel cannot clash with a result.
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
    /// Sums each flagged field's tag-plus-value size and caches the total. Later calls, including
    /// through SerializedSize, return the cached number without recounting. Example: with only
    /// CmdReq = 5 set, the total is 1 tag byte + 1 varint byte = 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasCmdReq) {
        // Int32 values are varints, so a negative CmdReq is sign-extended to 10 bytes. For
        // example, -1 costs 1 + 10 = 11 bytes.
        size += pb::CodedOutputStream.ComputeInt32Size(1, CmdReq);
      }
      if (hasErrorInfo) {
        // A sub-message counts its tag, its length prefix and its own serialized size.
        size += pb::CodedOutputStream.ComputeMessageSize(2, ErrorInfo);
      }
      if (hasOperatorCode) {
        size += pb::CodedOutputStream.ComputeEnumSize(3, (int) OperatorCode);
      }
      if (hasAccountInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, AccountInfo);
      }
      if (hasItemMatchInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, ItemMatchInfo);
      }
      if (hasDisplayItemInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, DisplayItemInfo);
      }
      if (hasItemSwitchingInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, ItemSwitchingInfo);
      }
      if (hasBoardInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(9, BoardInfo);
      }
      if (hasFinishGameInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(10, FinishGameInfo);
      }
      if (hasResultInfo) {
        // Fields 16 and 20 below have two-byte tags, which ComputeMessageSize includes.
        size += pb::CodedOutputStream.ComputeMessageSize(15, ResultInfo);
      }
      if (hasRematchingInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(16, RematchingInfo);
      }
      if (hasStartGameInfo) {
        size += pb::CodedOutputStream.ComputeMessageSize(20, StartGameInfo);
      }
      memoizedSerializedSize = size;
      return size;
    }
    
    /// <summary>
    /// XORs the type's hash with the hash of each set field. Unset fields add nothing, matching
    /// Equals, which ignores them; XOR also makes the result independent of field order.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasCmdReq) hash ^= cmdReq_.GetHashCode();
      // Dereferencing is guarded by the flag, which is only true while the backing field holds a
      // non-null message.
      if (hasErrorInfo) hash ^= errorInfo_.GetHashCode();
      if (hasOperatorCode) hash ^= operatorCode_.GetHashCode();
      if (hasAccountInfo) hash ^= accountInfo_.GetHashCode();
      if (hasItemMatchInfo) hash ^= itemMatchInfo_.GetHashCode();
      if (hasDisplayItemInfo) hash ^= displayItemInfo_.GetHashCode();
      if (hasItemSwitchingInfo) hash ^= itemSwitchingInfo_.GetHashCode();
      if (hasBoardInfo) hash ^= boardInfo_.GetHashCode();
      if (hasFinishGameInfo) hash ^= finishGameInfo_.GetHashCode();
      if (hasResultInfo) hash ^= resultInfo_.GetHashCode();
      if (hasRematchingInfo) hash ^= rematchingInfo_.GetHashCode();
      if (hasStartGameInfo) hash ^= startGameInfo_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Two Requests are equal when every presence flag matches and each set field's value is equal.
    /// Sub-messages compare through their own Equals. Backing values of unset fields are ignored,
    /// so a cleared field and a never-set field compare equal.
    /// </summary>
    public override bool Equals(object obj) {
      Request other = obj as Request;
      if (other == null) return false;
      if (hasCmdReq != other.hasCmdReq || (hasCmdReq && !cmdReq_.Equals(other.cmdReq_))) return false;
      if (hasErrorInfo != other.hasErrorInfo || (hasErrorInfo && !errorInfo_.Equals(other.errorInfo_))) return false;
      if (hasOperatorCode != other.hasOperatorCode || (hasOperatorCode && !operatorCode_.Equals(other.operatorCode_))) return false;
      if (hasAccountInfo != other.hasAccountInfo || (hasAccountInfo && !accountInfo_.Equals(other.accountInfo_))) return false;
      if (hasItemMatchInfo != other.hasItemMatchInfo || (hasItemMatchInfo && !itemMatchInfo_.Equals(other.itemMatchInfo_))) return false;
      if (hasDisplayItemInfo != other.hasDisplayItemInfo || (hasDisplayItemInfo && !displayItemInfo_.Equals(other.displayItemInfo_))) return false;
      if (hasItemSwitchingInfo != other.hasItemSwitchingInfo || (hasItemSwitchingInfo && !itemSwitchingInfo_.Equals(other.itemSwitchingInfo_))) return false;
      if (hasBoardInfo != other.hasBoardInfo || (hasBoardInfo && !boardInfo_.Equals(other.boardInfo_))) return false;
      if (hasFinishGameInfo != other.hasFinishGameInfo || (hasFinishGameInfo && !finishGameInfo_.Equals(other.finishGameInfo_))) return false;
      if (hasResultInfo != other.hasResultInfo || (hasResultInfo && !resultInfo_.Equals(other.resultInfo_))) return false;
      if (hasRematchingInfo != other.hasRematchingInfo || (hasRematchingInfo && !rematchingInfo_.Equals(other.rematchingInfo_))) return false;
      if (hasStartGameInfo != other.hasStartGameInfo || (hasStartGameInfo && !startGameInfo_.Equals(other.startGameInfo_))) return false;
      return true;
    }
    
    /// <summary>
    /// Each call receives the presence flag with the value, and prints in field-number order using
    /// the same names as _requestFieldNames.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("cmd_req", hasCmdReq, cmdReq_, writer);
      PrintField("error_info", hasErrorInfo, errorInfo_, writer);
      PrintField("operator_code", hasOperatorCode, operatorCode_, writer);
      PrintField("account_info", hasAccountInfo, accountInfo_, writer);
      PrintField("item_match_info", hasItemMatchInfo, itemMatchInfo_, writer);
      PrintField("display_item_info", hasDisplayItemInfo, displayItemInfo_, writer);
      PrintField("item_switching_info", hasItemSwitchingInfo, itemSwitchingInfo_, writer);
      PrintField("board_info", hasBoardInfo, boardInfo_, writer);
      PrintField("finish_game_info", hasFinishGameInfo, finishGameInfo_, writer);
      PrintField("result_info", hasResultInfo, resultInfo_, writer);
      PrintField("rematching_info", hasRematchingInfo, rematchingInfo_, writer);
      PrintField("start_game_info", hasStartGameInfo, startGameInfo_, writer);
    }
    #region MessageLite methods
    /// <summary>
    /// Each ParseFrom overload merges the whole input into a fresh builder and returns the parsed
    /// message. If a field occurs more than once in the input, the last scalar wins and
    /// sub-messages merge.
    /// </summary>
    public static Request ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static Request ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static Request ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static Request ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static Request ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static Request ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a varint length prefix first, then parses exactly that many bytes as one Request.
    /// </summary>
    public static Request ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static Request ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static Request ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static Request ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the same instance unchanged; protection against later edits comes from the builder's
    /// resultIsReadOnly flag, not from the object.
    /// </summary>
    private Request MakeReadOnly() {
      return this;
    }
    #endregion
    
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// No copy is made here; the new builder shares this instance until its first change.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(Request prototype) {
      return new Builder(prototype);
    }
    
    /// <summary>
    /// Holds one Request being built. Every mutator calls PrepareBuilder first, so a shared
    /// instance is copied before it is written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<Request, Builder> {
      /// <summary>
      /// True while result may also be referenced elsewhere (DefaultInstance, a prototype, or a
      /// message returned by BuildPartial), which means it must be copied before any write.
      /// </summary>
      private bool resultIsReadOnly;
      private Request result;
      
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(Request cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copies on first write. The flag is cleared before MergeFrom(original) because MergeFrom
      /// itself calls PrepareBuilder and would otherwise recurse without end. If original is
      /// DefaultInstance, MergeFrom returns at once and the new instance stays empty.
      /// </summary>
      private Request PrepareBuilder() {
        if (resultIsReadOnly) {
          Request original = result;
          result = new Request();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      /// <summary>
      /// Goes through PrepareBuilder, so base-class code that writes to the returned message never
      /// touches a shared instance.
      /// </summary>
      protected override Request MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      /// <summary>
      /// Returns to the shared default without allocating; the next write triggers a fresh copy.
      /// </summary>
      override public Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A shared result can safely be shared by both builders. A writable one is merged into a new
      /// builder, which copies it, so later edits through either builder do not reach the other.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override Request DefaultInstanceForType {
        get { return global::Jewel.Net.Packet.Request.DefaultInstance; }
      }
      
      /// <summary>
      /// Returns result without copying and marks it shared, so any later builder call copies first
      /// and the returned message keeps its fields. The builder stays usable after this call.
      /// </summary>
      public override Request BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// A Request takes the typed path below; any other message type is handed to the base
      /// implementation.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is Request) {
          return MergeFrom((Request) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Scalars from other overwrite existing values, and sub-messages merge through the MergeX
      /// methods. Example: this has CmdReq 1 and an ErrorInfo, other has only CmdReq 2; the result
      /// is CmdReq 2 with the ErrorInfo kept.
      /// </summary>
      public override Builder MergeFrom(Request other) {
        // Checked before PrepareBuilder, so merging the empty default costs nothing and does not
        // copy a shared result.
        if (other == global::Jewel.Net.Packet.Request.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasCmdReq) {
          CmdReq = other.CmdReq;
        }
        if (other.HasErrorInfo) {
          MergeErrorInfo(other.ErrorInfo);
        }
        if (other.HasOperatorCode) {
          OperatorCode = other.OperatorCode;
        }
        if (other.HasAccountInfo) {
          MergeAccountInfo(other.AccountInfo);
        }
        if (other.HasItemMatchInfo) {
          MergeItemMatchInfo(other.ItemMatchInfo);
        }
        if (other.HasDisplayItemInfo) {
          MergeDisplayItemInfo(other.DisplayItemInfo);
        }
        if (other.HasItemSwitchingInfo) {
          MergeItemSwitchingInfo(other.ItemSwitchingInfo);
        }
        if (other.HasBoardInfo) {
          MergeBoardInfo(other.BoardInfo);
        }
        if (other.HasFinishGameInfo) {
          MergeFinishGameInfo(other.FinishGameInfo);
        }
        if (other.HasResultInfo) {
          MergeResultInfo(other.ResultInfo);
        }
        if (other.HasRematchingInfo) {
          MergeRematchingInfo(other.RematchingInfo);
        }
        if (other.HasStartGameInfo) {
          MergeStartGameInfo(other.StartGameInfo);
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        // Parses with an empty extension registry.
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // Some inputs name a field instead of giving a numeric tag; the name is mapped to its
          // tag. For example, "board_info" is found at index 1 and maps to tag 74. An unknown name
          // is passed to ParseUnknownField and then skipped.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_requestFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _requestFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // Field number 0 is not valid on the wire, so a zero tag with no name ends parsing
              // with an exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // Ends this message without reading further when it is being read as part of an
              // enclosing group.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              // Handles tags not listed below, including a known field number with an unexpected
              // wire type. For example, field 1 sent length-delimited arrives as tag 10 and does
              // not match case 8.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // Writes straight into the private field and sets presence from ReadInt32's result.
              // A repeated occurrence overwrites the earlier value.
              result.hasCmdReq = input.ReadInt32(ref result.cmdReq_);
              break;
            }
            case 18: {
              // When the field is already present, the sub-builder is seeded with the existing
              // value, so a second occurrence merges into the first. Assigning through the
              // ErrorInfo property goes through SetErrorInfo.
              global::Jewel.Net.Packet.ErrorInfo.Builder subBuilder = global::Jewel.Net.Packet.ErrorInfo.CreateBuilder();
              if (result.hasErrorInfo) {
                subBuilder.MergeFrom(ErrorInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ErrorInfo = subBuilder.BuildPartial();
              break;
            }
            case 24: {
              object unknown;
              // Presence is set only when ReadEnum reports a recognized value; otherwise
              // hasOperatorCode keeps its previous state.
              if(input.ReadEnum(ref result.operatorCode_, out unknown)) {
                result.hasOperatorCode = true;
              } else if(unknown is int) {
              }
              break;
            }
            case 42: {
              // Same merge-on-repeat handling as tag 18, for the account sub-message.
              global::Jewel.Net.Packet.AccountInfo.Builder subBuilder = global::Jewel.Net.Packet.AccountInfo.CreateBuilder();
              if (result.hasAccountInfo) {
                subBuilder.MergeFrom(AccountInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              AccountInfo = subBuilder.BuildPartial();
              break;
            }
            case 50: {
              // Merge-on-repeat for the item-match sub-message, tag 50.
              global::Jewel.Net.Packet.ItemMatchInfo.Builder subBuilder = global::Jewel.Net.Packet.ItemMatchInfo.CreateBuilder();
              if (result.hasItemMatchInfo) {
                subBuilder.MergeFrom(ItemMatchInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ItemMatchInfo = subBuilder.BuildPartial();
              break;
            }
            case 58: {
              // Tag 58 fills DisplayItemInfo with an ItemInfo, merging with any earlier
              // occurrence.
              global::Jewel.Net.Packet.ItemInfo.Builder subBuilder = global::Jewel.Net.Packet.ItemInfo.CreateBuilder();
              if (result.hasDisplayItemInfo) {
                subBuilder.MergeFrom(DisplayItemInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              DisplayItemInfo = subBuilder.BuildPartial();
              break;
            }
            case 66: {
              // Merge-on-repeat for tag 66.
              global::Jewel.Net.Packet.ItemSwitchingInfo.Builder subBuilder = global::Jewel.Net.Packet.ItemSwitchingInfo.CreateBuilder();
              if (result.hasItemSwitchingInfo) {
                subBuilder.MergeFrom(ItemSwitchingInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ItemSwitchingInfo = subBuilder.BuildPartial();
              break;
            }
            case 74: {
              // Merge-on-repeat for the board sub-message, tag 74.
              global::Jewel.Net.Packet.BoardInfo.Builder subBuilder = global::Jewel.Net.Packet.BoardInfo.CreateBuilder();
              if (result.hasBoardInfo) {
                subBuilder.MergeFrom(BoardInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              BoardInfo = subBuilder.BuildPartial();
              break;
            }
            case 82: {
              // Merge-on-repeat for tag 82.
              global::Jewel.Net.Packet.FinishGameInfo.Builder subBuilder = global::Jewel.Net.Packet.FinishGameInfo.CreateBuilder();
              if (result.hasFinishGameInfo) {
                subBuilder.MergeFrom(FinishGameInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              FinishGameInfo = subBuilder.BuildPartial();
              break;
            }
            case 122: {
              // Merge-on-repeat for tag 122.
              global::Jewel.Net.Packet.ResultInfo.Builder subBuilder = global::Jewel.Net.Packet.ResultInfo.CreateBuilder();
              if (result.hasResultInfo) {
                subBuilder.MergeFrom(ResultInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ResultInfo = subBuilder.BuildPartial();
              break;
            }
            case 130: {
              // Tag 130 arrives as a two-byte varint, which ReadTag has already decoded into a
              // single value.
              global::Jewel.Net.Packet.RematchingInfo.Builder subBuilder = global::Jewel.Net.Packet.RematchingInfo.CreateBuilder();
              if (result.hasRematchingInfo) {
                subBuilder.MergeFrom(RematchingInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              RematchingInfo = subBuilder.BuildPartial();
              break;
            }
            case 162: {
              // Tag 162, field 20, is the last case; any higher tag falls to the default branch.
              global::Jewel.Net.Packet.StartGameInfo.Builder subBuilder = global::Jewel.Net.Packet.StartGameInfo.CreateBuilder();
              if (result.hasStartGameInfo) {
                subBuilder.MergeFrom(StartGameInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              StartGameInfo = subBuilder.BuildPartial();
              break;
            }
          }
        }
        
        return this;
      }
      
      
      #region 패킷 커맨드
      public bool HasCmdReq {
        get { return result.hasCmdReq; }
      }
      public int CmdReq {
        get { return result.CmdReq; }
        set { SetCmdReq(value); }
      }
      /// <summary>
      /// Sets presence even for 0, so an explicit zero is serialized. Returns the builder for
      /// chaining.
      /// </summary>
      public Builder SetCmdReq(int value) {
        PrepareBuilder();
        result.hasCmdReq = true;
        result.cmdReq_ = value;
        return this;
      }
      /// <summary>
      /// Marks the field absent and resets it to 0, matching a never-set field.
      /// </summary>
      public Builder ClearCmdReq() {
        PrepareBuilder();
        result.hasCmdReq = false;
        result.cmdReq_ = 0;
        return this;
      }
      #endregion
      
      #region 오류 정보
      public bool HasErrorInfo {
        get { return result.hasErrorInfo; }
      }
      public global::Jewel.Net.Packet.ErrorInfo ErrorInfo {
        get { return result.ErrorInfo; }
        set { SetErrorInfo(value); }
      }
      /// <summary>
      /// Null is rejected before PrepareBuilder runs, so a failed call neither copies nor changes
      /// the builder.
      /// </summary>
      public Builder SetErrorInfo(global::Jewel.Net.Packet.ErrorInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasErrorInfo = true;
        result.errorInfo_ = value;
        return this;
      }
      /// <summary>
      /// Stores the message built from builderForValue at the time of this call.
      /// </summary>
      public Builder SetErrorInfo(global::Jewel.Net.Packet.ErrorInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasErrorInfo = true;
        result.errorInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// When a non-default value is already present, merges field by field into a builder seeded
      /// from that value. Otherwise it simply stores value. Example: existing value has one field
      /// set, incoming value has a different one; the stored result has both.
      /// </summary>
      public Builder MergeErrorInfo(global::Jewel.Net.Packet.ErrorInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasErrorInfo &&
            result.errorInfo_ != global::Jewel.Net.Packet.ErrorInfo.DefaultInstance) {
            result.errorInfo_ = global::Jewel.Net.Packet.ErrorInfo.CreateBuilder(result.errorInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.errorInfo_ = value;
        }
        result.hasErrorInfo = true;
        return this;
      }
      /// <summary>
      /// Nulls the backing field so the getter falls back to ErrorInfo.DefaultInstance.
      /// </summary>
      public Builder ClearErrorInfo() {
        PrepareBuilder();
        result.hasErrorInfo = false;
        result.errorInfo_ = null;
        return this;
      }
      #endregion
      
      #region 오퍼레이터 코드
      public bool HasOperatorCode {
        get { return result.hasOperatorCode; }
      }
      public global::Jewel.Net.Packet.OpCodes OperatorCode {
        get { return result.OperatorCode; }
        set { SetOperatorCode(value); }
      }
      /// <summary>
      /// Any enum value is accepted, and presence becomes true.
      /// </summary>
      public Builder SetOperatorCode(global::Jewel.Net.Packet.OpCodes value) {
        PrepareBuilder();
        result.hasOperatorCode = true;
        result.operatorCode_ = value;
        return this;
      }
      /// <summary>
      /// Restores the same default that an unset field reports, kExChangeAccountInfo.
      /// </summary>
      public Builder ClearOperatorCode() {
        PrepareBuilder();
        result.hasOperatorCode = false;
        result.operatorCode_ = global::Jewel.Net.Packet.OpCodes.kExChangeAccountInfo;
        return this;
      }
      #endregion
      
      #region 계정 정보
      public bool HasAccountInfo {
        get { return result.hasAccountInfo; }
      }
      public global::Jewel.Net.Packet.AccountInfo AccountInfo {
        get { return result.AccountInfo; }
        set { SetAccountInfo(value); }
      }
      /// <summary>
      /// Like SetErrorInfo: null is rejected before any copy is made.
      /// </summary>
      public Builder SetAccountInfo(global::Jewel.Net.Packet.AccountInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAccountInfo = true;
        result.accountInfo_ = value;
        return this;
      }
      public Builder SetAccountInfo(global::Jewel.Net.Packet.AccountInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasAccountInfo = true;
        result.accountInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges into an existing non-default AccountInfo, otherwise replaces it; presence is set
      /// either way.
      /// </summary>
      public Builder MergeAccountInfo(global::Jewel.Net.Packet.AccountInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasAccountInfo &&
            result.accountInfo_ != global::Jewel.Net.Packet.AccountInfo.DefaultInstance) {
            result.accountInfo_ = global::Jewel.Net.Packet.AccountInfo.CreateBuilder(result.accountInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.accountInfo_ = value;
        }
        result.hasAccountInfo = true;
        return this;
      }
      /// <summary>
      /// After clearing, AccountInfo reads as AccountInfo.DefaultInstance and HasAccountInfo is
      /// false.
      /// </summary>
      public Builder ClearAccountInfo() {
        PrepareBuilder();
        result.hasAccountInfo = false;
        result.accountInfo_ = null;
        return this;
      }
      #endregion
      
      #region 아이템 맞춤 정보
      public bool HasItemMatchInfo {
        get { return result.hasItemMatchInfo; }
      }
      public global::Jewel.Net.Packet.ItemMatchInfo ItemMatchInfo {
        get { return result.ItemMatchInfo; }
        set { SetItemMatchInfo(value); }
      }
      public Builder SetItemMatchInfo(global::Jewel.Net.Packet.ItemMatchInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemMatchInfo = true;
        result.itemMatchInfo_ = value;
        return this;
      }
      public Builder SetItemMatchInfo(global::Jewel.Net.Packet.ItemMatchInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasItemMatchInfo = true;
        result.itemMatchInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge-or-replace rule as MergeErrorInfo, applied to the item-match sub-message.
      /// </summary>
      public Builder MergeItemMatchInfo(global::Jewel.Net.Packet.ItemMatchInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasItemMatchInfo &&
            result.itemMatchInfo_ != global::Jewel.Net.Packet.ItemMatchInfo.DefaultInstance) {
            result.itemMatchInfo_ = global::Jewel.Net.Packet.ItemMatchInfo.CreateBuilder(result.itemMatchInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.itemMatchInfo_ = value;
        }
        result.hasItemMatchInfo = true;
        return this;
      }
      public Builder ClearItemMatchInfo() {
        PrepareBuilder();
        result.hasItemMatchInfo = false;
        result.itemMatchInfo_ = null;
        return this;
      }
      #endregion
      
      #region 중앙 출력용 아이템 정보
      public bool HasDisplayItemInfo {
        get { return result.hasDisplayItemInfo; }
      }
      public global::Jewel.Net.Packet.ItemInfo DisplayItemInfo {
        get { return result.DisplayItemInfo; }
        set { SetDisplayItemInfo(value); }
      }
      /// <summary>
      /// Stores an ItemInfo under field 7; the name describes the field, not the type.
      /// </summary>
      public Builder SetDisplayItemInfo(global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasDisplayItemInfo = true;
        result.displayItemInfo_ = value;
        return this;
      }
      public Builder SetDisplayItemInfo(global::Jewel.Net.Packet.ItemInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasDisplayItemInfo = true;
        result.displayItemInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for the ItemInfo held in field 7.
      /// </summary>
      public Builder MergeDisplayItemInfo(global::Jewel.Net.Packet.ItemInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasDisplayItemInfo &&
            result.displayItemInfo_ != global::Jewel.Net.Packet.ItemInfo.DefaultInstance) {
            result.displayItemInfo_ = global::Jewel.Net.Packet.ItemInfo.CreateBuilder(result.displayItemInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.displayItemInfo_ = value;
        }
        result.hasDisplayItemInfo = true;
        return this;
      }
      public Builder ClearDisplayItemInfo() {
        PrepareBuilder();
        result.hasDisplayItemInfo = false;
        result.displayItemInfo_ = null;
        return this;
      }
      #endregion
      
      #region 아이템 스위치 정보
      public bool HasItemSwitchingInfo {
        get { return result.hasItemSwitchingInfo; }
      }
      public global::Jewel.Net.Packet.ItemSwitchingInfo ItemSwitchingInfo {
        get { return result.ItemSwitchingInfo; }
        set { SetItemSwitchingInfo(value); }
      }
      public Builder SetItemSwitchingInfo(global::Jewel.Net.Packet.ItemSwitchingInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemSwitchingInfo = true;
        result.itemSwitchingInfo_ = value;
        return this;
      }
      public Builder SetItemSwitchingInfo(global::Jewel.Net.Packet.ItemSwitchingInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasItemSwitchingInfo = true;
        result.itemSwitchingInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for the item-switching sub-message; presence ends up true.
      /// </summary>
      public Builder MergeItemSwitchingInfo(global::Jewel.Net.Packet.ItemSwitchingInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasItemSwitchingInfo &&
            result.itemSwitchingInfo_ != global::Jewel.Net.Packet.ItemSwitchingInfo.DefaultInstance) {
            result.itemSwitchingInfo_ = global::Jewel.Net.Packet.ItemSwitchingInfo.CreateBuilder(result.itemSwitchingInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.itemSwitchingInfo_ = value;
        }
        result.hasItemSwitchingInfo = true;
        return this;
      }
      public Builder ClearItemSwitchingInfo() {
        PrepareBuilder();
        result.hasItemSwitchingInfo = false;
        result.itemSwitchingInfo_ = null;
        return this;
      }
      #endregion
      
      #region 보드 정보
      public bool HasBoardInfo {
        get { return result.hasBoardInfo; }
      }
      public global::Jewel.Net.Packet.BoardInfo BoardInfo {
        get { return result.BoardInfo; }
        set { SetBoardInfo(value); }
      }
      public Builder SetBoardInfo(global::Jewel.Net.Packet.BoardInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasBoardInfo = true;
        result.boardInfo_ = value;
        return this;
      }
      public Builder SetBoardInfo(global::Jewel.Net.Packet.BoardInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasBoardInfo = true;
        result.boardInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges into an existing non-default BoardInfo, otherwise stores value unchanged.
      /// </summary>
      public Builder MergeBoardInfo(global::Jewel.Net.Packet.BoardInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasBoardInfo &&
            result.boardInfo_ != global::Jewel.Net.Packet.BoardInfo.DefaultInstance) {
            result.boardInfo_ = global::Jewel.Net.Packet.BoardInfo.CreateBuilder(result.boardInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.boardInfo_ = value;
        }
        result.hasBoardInfo = true;
        return this;
      }
      public Builder ClearBoardInfo() {
        PrepareBuilder();
        result.hasBoardInfo = false;
        result.boardInfo_ = null;
        return this;
      }
      #endregion
      
      #region 게임 종료 정보
      public bool HasFinishGameInfo {
        get { return result.hasFinishGameInfo; }
      }
      public global::Jewel.Net.Packet.FinishGameInfo FinishGameInfo {
        get { return result.FinishGameInfo; }
        set { SetFinishGameInfo(value); }
      }
      public Builder SetFinishGameInfo(global::Jewel.Net.Packet.FinishGameInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasFinishGameInfo = true;
        result.finishGameInfo_ = value;
        return this;
      }
      public Builder SetFinishGameInfo(global::Jewel.Net.Packet.FinishGameInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasFinishGameInfo = true;
        result.finishGameInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for the finish-game sub-message.
      /// </summary>
      public Builder MergeFinishGameInfo(global::Jewel.Net.Packet.FinishGameInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasFinishGameInfo &&
            result.finishGameInfo_ != global::Jewel.Net.Packet.FinishGameInfo.DefaultInstance) {
            result.finishGameInfo_ = global::Jewel.Net.Packet.FinishGameInfo.CreateBuilder(result.finishGameInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.finishGameInfo_ = value;
        }
        result.hasFinishGameInfo = true;
        return this;
      }
      public Builder ClearFinishGameInfo() {
        PrepareBuilder();
        result.hasFinishGameInfo = false;
        result.finishGameInfo_ = null;
        return this;
      }
      #endregion
      
      #region 결과 정보
      public bool HasResultInfo {
        get { return result.hasResultInfo; }
      }
      public global::Jewel.Net.Packet.ResultInfo ResultInfo {
        get { return result.ResultInfo; }
        set { SetResultInfo(value); }
      }
      public Builder SetResultInfo(global::Jewel.Net.Packet.ResultInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasResultInfo = true;
        result.resultInfo_ = value;
        return this;
      }
      public Builder SetResultInfo(global::Jewel.Net.Packet.ResultInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasResultInfo = true;
        result.resultInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for the result sub-message, field 15.
      /// </summary>
      public Builder MergeResultInfo(global::Jewel.Net.Packet.ResultInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasResultInfo &&
            result.resultInfo_ != global::Jewel.Net.Packet.ResultInfo.DefaultInstance) {
            result.resultInfo_ = global::Jewel.Net.Packet.ResultInfo.CreateBuilder(result.resultInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.resultInfo_ = value;
        }
        result.hasResultInfo = true;
        return this;
      }
      public Builder ClearResultInfo() {
        PrepareBuilder();
        result.hasResultInfo = false;
        result.resultInfo_ = null;
        return this;
      }
      #endregion
      
      #region 게임 재매칭 정보
      public bool HasRematchingInfo {
        get { return result.hasRematchingInfo; }
      }
      public global::Jewel.Net.Packet.RematchingInfo RematchingInfo {
        get { return result.RematchingInfo; }
        set { SetRematchingInfo(value); }
      }
      public Builder SetRematchingInfo(global::Jewel.Net.Packet.RematchingInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasRematchingInfo = true;
        result.rematchingInfo_ = value;
        return this;
      }
      public Builder SetRematchingInfo(global::Jewel.Net.Packet.RematchingInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasRematchingInfo = true;
        result.rematchingInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for field 16.
      /// </summary>
      public Builder MergeRematchingInfo(global::Jewel.Net.Packet.RematchingInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasRematchingInfo &&
            result.rematchingInfo_ != global::Jewel.Net.Packet.RematchingInfo.DefaultInstance) {
            result.rematchingInfo_ = global::Jewel.Net.Packet.RematchingInfo.CreateBuilder(result.rematchingInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.rematchingInfo_ = value;
        }
        result.hasRematchingInfo = true;
        return this;
      }
      public Builder ClearRematchingInfo() {
        PrepareBuilder();
        result.hasRematchingInfo = false;
        result.rematchingInfo_ = null;
        return this;
      }
      #endregion
      
      #region 게임시작 정보
      public bool HasStartGameInfo {
        get { return result.hasStartGameInfo; }
      }
      public global::Jewel.Net.Packet.StartGameInfo StartGameInfo {
        get { return result.StartGameInfo; }
        set { SetStartGameInfo(value); }
      }
      public Builder SetStartGameInfo(global::Jewel.Net.Packet.StartGameInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasStartGameInfo = true;
        result.startGameInfo_ = value;
        return this;
      }
      public Builder SetStartGameInfo(global::Jewel.Net.Packet.StartGameInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasStartGameInfo = true;
        result.startGameInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merge-or-replace for field 20, the highest field number here.
      /// </summary>
      public Builder MergeStartGameInfo(global::Jewel.Net.Packet.StartGameInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasStartGameInfo &&
            result.startGameInfo_ != global::Jewel.Net.Packet.StartGameInfo.DefaultInstance) {
            result.startGameInfo_ = global::Jewel.Net.Packet.StartGameInfo.CreateBuilder(result.startGameInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.startGameInfo_ = value;
        }
        result.hasStartGameInfo = true;
        return this;
      }
      /// <summary>
      /// Leaves the field absent, so WriteTo and CalcSerializedSize skip it.
      /// </summary>
      public Builder ClearStartGameInfo() {
        PrepareBuilder();
        result.hasStartGameInfo = false;
        result.startGameInfo_ = null;
        return this;
      }
      #endregion
    }
    /// <summary>
    /// Reading MJewel.Descriptor runs MJewel's static initialization before Request is first used;
    /// the comparison result is discarded.
    /// </summary>
    static Request() {
      object.ReferenceEquals(global::Jewel.Net.Packet.MJewel.Descriptor, null);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
