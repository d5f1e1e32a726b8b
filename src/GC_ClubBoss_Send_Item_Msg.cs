/*
 * Carries a feedback code and a long key, read and written as an int then a long, followed by the
 * optional short-sized byte trailer.
 */
using UnityEngine;


/// <summary>
/// 军团BOSS 返回口令 Club Boss Send Item
/// </summary>
public class GC_ClubBoss_Send_Item_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// long key
  /// </summary>
  public long key;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // Read as a long to match writeLong in Write; changing the type on one side alone would
    // misalign the trailer.
    key = reader.readLong();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeLong(key);

    // A size and array that do not match are sent as a bare 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
