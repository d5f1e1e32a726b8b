/*
 * Carries the dice game entry state as six ints: feedback, gameStatus, gameTimes,
 * changeShakeTimes, payChangeShakeTimes and imageCount. The optional byte trailer comes last. Read
 * and Write list the ints in the same order, so inserting a field on one side alone would shift
 * every later value.
 */
using UnityEngine;


/// <summary>
/// 进入军团挑战 ClubEnterDice
/// </summary>
public class GC_Club_Enter_Dice_Msg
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
  /// 投掷次数
  /// </summary>
  public int gameTimes;
  /// <summary>
  /// 免费体力
  /// </summary>
  public int changeShakeTimes;
  /// <summary>
  /// 付费体力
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
    gameStatus = reader.readInt();
    gameTimes = reader.readInt();
    changeShakeTimes = reader.readInt();
    payChangeShakeTimes = reader.readInt();
    imageCount = reader.readInt();

    // A positive size reads that many bytes; zero or less reads none.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(gameStatus);
    writer.writeInt(gameTimes);
    writer.writeInt(changeShakeTimes);
    writer.writeInt(payChangeShakeTimes);
    writer.writeInt(imageCount);

    // For example, optionalSize 8 with an 8-byte array writes 8 and the bytes; with a 5-byte array
    // it writes 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
