/*
 * Three numbered codes; kOK is zero, so a default value reads kOK.
 */
namespace Jewel.Net.Packet {
  public enum ErrorCodes {
    kOK = 0,
    kFieldMissing = 1,
    kNotReached = 2,
  }
}
