/*
 * Reports dice stamina changes as four ints: feedback, changeShakeTimes, payChangeShakeTimes and
 * imageCount. The optional byte trailer follows, and Read and Write handle the fields in that
 * order.
 */
using UnityEngine;


/// <summary>
/// 军团骰子改变体力 ClubDiceShakeChange
/// </summary>
public class GC_Club_Change_Dice_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 免费体力
  /// </summary>
  public int changeShakeTimes;
  /// <summary>
  /// 解锁的次数
  /// </summary>
  public int payChangeShakeTimes;
  /// <summary>
  /// 图片数量
  /// </summary>
  public int imageCount;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    changeShakeTimes = reader.readInt();
    payChangeShakeTimes = reader.readInt();
    imageCount = reader.readInt();

    // For example, a size of 6 reads six bytes, while 0 or a negative value reads none and leaves
    // optionalData as it was.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(changeShakeTimes);
    writer.writeInt(payChangeShakeTimes);
    writer.writeInt(imageCount);

    // Writes the trailer only when optionalSize is nonzero and matches the array length; otherwise
    // just 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
