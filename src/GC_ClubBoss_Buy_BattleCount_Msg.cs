/*
 * Wraps only a feedback code plus the optional trailer. Read takes an int, then a short size and,
 * if positive, that many bytes, and Write emits them back in that order.
 */
using UnityEngine;


/// <summary>
/// 购买挑战次数 Buy ClubBoss Battle CountGC_ClubBoss_Buy_BattleCount_Msg
/// </summary>
public class GC_ClubBoss_Buy_BattleCount_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);

    // Writes size 0 with no bytes unless the array length equals a nonzero optionalSize.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
