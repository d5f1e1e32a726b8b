/*
 * Holds a feedback code and one ClubHeroHelpInfo that reads and writes its own fields, followed by
 * the optional byte trailer.
 */
using UnityEngine;


/// <summary>
/// 军团援助武将 ClubHeroHelpResult
/// </summary>
public class GC_Club_Help_Hero_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Created at construction so Read fills it in place instead of replacing it.
  /// </summary>
  public ClubHeroHelpInfo clubHeroHelpInfo = new ClubHeroHelpInfo();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    clubHeroHelpInfo.Read(reader);

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    clubHeroHelpInfo.Write(writer);

    // Unless the array exactly matches a nonzero optionalSize, only 0 is written.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
