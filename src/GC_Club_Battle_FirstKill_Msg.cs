/*
 * Carries a feedback code and two strings, the club name and its lord's name. They are read with
 * readUTF and written with writeUTF, followed by the optional byte trailer.
 */
using UnityEngine;


/// <summary>
/// 城池被占领 FirstKillClub
/// </summary>
public class GC_Club_Battle_FirstKill_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 军团名字
  /// </summary>
  public string clubName;
  /// <summary>
  /// 军团领主名字
  /// </summary>
  public string clubLordName;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // The two strings must be read in this order because Write emits clubName before clubLordName.
    clubName = reader.readUTF();
    clubLordName = reader.readUTF();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeUTF(clubName);
    writer.writeUTF(clubLordName);

    // Unless the nonzero size equals the array length, only a 0 size is written.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
