/*
 * Uses the same wire layout as the challenge result: the feedback, castleId and clubWaveType ints,
 * then the optional byte trailer. Write mirrors Read.
 */
using UnityEngine;


/// <summary>
/// 军团生存道具是否启用 ClubHeroIn
/// </summary>
public class GC_Club_Battle_HeroIn_Msg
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
  /// 军团副本类型
  /// </summary>
  public int clubWaveType;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    castleId = reader.readInt();
    clubWaveType = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(castleId);
    writer.writeInt(clubWaveType);

    // Unless optionalSize is nonzero and equals the array length, only a zero size is written.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
