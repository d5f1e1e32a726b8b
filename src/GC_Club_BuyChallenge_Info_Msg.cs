/*
 * Carries a feedback code, a castle id and a one-byte challenge type, then the optional byte
 * trailer. The challenge field is read with readByte and written with writeByte, so it takes a
 * single byte on the wire.
 */
using UnityEngine;


/// <summary>
/// 是否购买挑战次数提示 ClubBuyChallengeBook
/// </summary>
public class GC_Club_BuyChallenge_Info_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 城池ID
  /// </summary>
  public int castleId;
  /// <summary>
  /// 挑战类型(1武将挑战 2霸主挑战 3城池中挑战武将)
  /// </summary>
  public byte challenge;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    castleId = reader.readInt();
    // Must stay a byte read; reading it as an int would consume part of the trailer size.
    challenge = reader.readByte();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(castleId);
    writer.writeByte(challenge);

    // A size that disagrees with the array is sent as 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
