/*
 * Holds only a feedback code and the optional byte trailer, read as an int, a short size and
 * bytes, and written back the same way.
 */
using UnityEngine;


/// <summary>
/// 军团BOSS战斗 战斗数据,战斗模块用
/// </summary>
public class GC_ClubBoss_battle_Msg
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

    // An inconsistent size and array are sent as an empty trailer of size 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
