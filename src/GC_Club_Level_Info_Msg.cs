/*
 * Carries the club challenge levels as four ints, feedback, openLevel, activeLevel and
 * selectLevel, then the optional byte trailer. Read and Write visit them in the same order, so the
 * three levels keep their positions.
 */
using UnityEngine;


/// <summary>
/// 军团战斗信息 ClubLevel
/// </summary>
public class GC_Club_Level_Info_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 开放的军团挑战等级
  /// </summary>
  public int openLevel;
  /// <summary>
  /// 激活的军团挑战等级
  /// </summary>
  public int activeLevel;
  /// <summary>
  /// 选择的军团挑战等级
  /// </summary>
  public int selectLevel;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    openLevel = reader.readInt();
    activeLevel = reader.readInt();
    selectLevel = reader.readInt();

    // Only a positive size reads bytes; otherwise optionalData keeps its prior value.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(openLevel);
    writer.writeInt(activeLevel);
    writer.writeInt(selectLevel);

    // Writes 0 unless optionalSize is nonzero and equals the array length.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
