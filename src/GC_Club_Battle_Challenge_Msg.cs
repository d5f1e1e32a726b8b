/*
 * Serializes a challenge result as the feedback, castleId and clubWaveType ints plus the optional
 * short-prefixed byte block. Write mirrors Read exactly, so the layout round-trips.
 */
using UnityEngine;


/// <summary>
/// 军团挑战结果 Club ChallengeResult
/// </summary>
public class GC_Club_Battle_Challenge_Msg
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

    // A zero or negative size means no optional bytes are taken from the stream.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(castleId);
    writer.writeInt(clubWaveType);

    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
