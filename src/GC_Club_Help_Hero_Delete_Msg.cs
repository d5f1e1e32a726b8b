/*
 * Carries a feedback code and a long rolekey, written as an int then a long, followed by the
 * optional short-prefixed byte trailer, with Read mirroring Write.
 */
using UnityEngine;


/// <summary>
/// 军团援助武将删除 ClubDeleteHeroHelp
/// </summary>
public class GC_Club_Help_Hero_Delete_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 玩家ID
  /// </summary>
  public long rolekey;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // Read as a long to match writeLong; the trailer size follows immediately after.
    rolekey = reader.readLong();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeLong(rolekey);

    // A size of 0 or a mismatched array is sent as a bare 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
