/*
 * Carries the dice settlement as three ints, feedback, gameStatus and imageCount, then the
 * optional trailer. Read and Write visit them in the same order.
 */
using UnityEngine;


/// <summary>
/// 军团骰子结算 ClubDiceForgood
/// </summary>
public class GC_Club_Accounts_Dice_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 游戏状态(0开始 1结束)
  /// </summary>
  public int gameStatus;
  /// <summary>
  /// 图片数量
  /// </summary>
  public int imageCount;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    gameStatus = reader.readInt();
    imageCount = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(gameStatus);
    writer.writeInt(imageCount);

    // For example, optionalSize 2 with a 2-byte array writes 2 and both bytes; with a null array
    // it writes only 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
