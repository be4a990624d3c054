/*
 * Twelve codes numbered 0 to 11 in order; the zero default is kExChangeAccountInfo.
 */
namespace Jewel.Net.Packet {
  public enum OpCodes {
    kExChangeAccountInfo = 0,
    kStartGame = 1,
    kHeartBeat = 2,
    kScoreUpdate = 3,
    kComboUpdate = 4,
    kFeverUse = 5,
    kHPUpdate = 6,
    kTurnOver = 7,
    kFinishGame = 8,
    kExChangeResult = 9,
    kReMatching = 10,
    kHasError = 11,
  }
}
