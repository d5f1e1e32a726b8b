using UnityEngine;


/// <summary>
/// 军团战 Club Battle Status
/// </summary>
public class GC_Club_Battle_Status_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 状态(0未开始 1已开始 2报名已经结束 3等待战斗开始 4战斗已经开始 5占领城池中 6战斗结束)
  /// </summary>
  public int status;

  /// <summary>
  /// Trailing block size; a positive value is followed by the bytes.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;


  /// <summary>
  /// feedback then status, as two ints, then the optional block.
  /// </summary>
  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    status = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(status);

    // Writes 0 when the size is zero, the data is missing, or the lengths differ.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
