/*
 * Carries a feedback code, a role name string and an image count, read and written in that order
 * with readUTF and writeUTF for the name, followed by the optional byte trailer.
 */
using UnityEngine;


/// <summary>
/// 玩家获得最高点数 ClubDiceBestResult
/// </summary>
public class GC_Club_Dice_Best_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 姓名
  /// </summary>
  public string roleName;
  /// <summary>
  /// 图片数量
  /// </summary>
  public int imageCount;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // The string sits between the two ints, so its encoded length decides where imageCount starts.
    roleName = reader.readUTF();
    imageCount = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeUTF(roleName);
    writer.writeInt(imageCount);

    // A missing or mismatched optional array produces a size of 0 only.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
