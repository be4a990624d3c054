/*
 * Builds a protocol buffers Request holding an account, an equipped character and two board items,
 * serializes it to bytes and parses it back. The test then checks the leading bytes, the whole
 * message's equality and a few nested fields.
 */
using System.Linq;
using Jewel.Net.Packet;
using Xunit;

public class PacketTests
{
    [Fact]
    public void RequestWithAccountAndBoardComesBackFromBytes()
    {
        CharacterInfo character = CharacterInfo.CreateBuilder()
            .SetIndex(2).SetName("Blue").SetOffensiveGrade("A").SetOffensiveAmount(1.5f).Build();
        AccountInfo account = AccountInfo.CreateBuilder()
            .SetAccountVersion("1.0").SetAccountGoogleName("Player").SetAccountParticipantId("p-1")
            .SetTotalWinCount(3).SetTotalLoseCount(2).SetTotalPlayCount(5)
            .SetEquipCharacterInfo(character).Build();
        Jewel.Net.Packet.BoardInfo.Builder board = Jewel.Net.Packet.BoardInfo.CreateBuilder().SetTurnUseCount(1).SetTotalJamCount(4);
        board.AddBoardItemList(ItemInfo.CreateBuilder().SetPositionX(2).SetPositionY(3)
            .SetColorType((int)ColorType.BLUE).SetItemType((int)ItemType.Bomb).SetJamType(1).Build());
        // This item sets no jam type, so the round trip must also hold for a field left unset.
        board.AddBoardItemList(ItemInfo.CreateBuilder().SetPositionX(8).SetPositionY(0)
            .SetColorType((int)ColorType.RED).SetItemType((int)ItemType.Normal).Build());
        Request request = Request.CreateBuilder().SetOperatorCode(OpCodes.kTurnOver)
            .SetAccountInfo(account).SetBoardInfo(board.Build()).Build();

        // The code fits the second byte only while it is below 128, a single varint byte.
        byte[] bytes = request.ToByteArray();
        Request read = Request.ParseFrom(bytes);

        // operator_code is field 3 as a varint: tag 24, then the code.
        Assert.Equal(new byte[] { 24, (byte)OpCodes.kTurnOver }, bytes.Take(2));
        // Equality covers the whole message; the lines after it pick out a string, a float, and
        // the order of the board items, with positions 2 then 8.
        Assert.Equal(request, read);
        Assert.Equal("Player", read.AccountInfo.AccountGoogleName);
        Assert.Equal(1.5f, read.AccountInfo.EquipCharacterInfo.OffensiveAmount);
        Assert.Equal(new[] { 2, 8 }, read.BoardInfo.BoardItemListList.Select(item => item.PositionX));
    }
}
