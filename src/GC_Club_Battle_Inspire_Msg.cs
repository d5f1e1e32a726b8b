/*
 * Holds a feedback code and a single ClubHeroInspireInfo, which serializes its own fields in the
 * middle of the stream, before the optional trailer.
 */
using UnityEngine;


/// <summary>
/// 军团武将鼓舞结果返回 ClubHeroInspireSelectResult
/// </summary>
public class GC_Club_Battle_Inspire_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Created up front so Read can fill it in place and Write can call it without a null check.
  /// </summary>
  public ClubHeroInspireInfo clubHeroInspireInfo = new ClubHeroInspireInfo();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    clubHeroInspireInfo.Read(reader);

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    clubHeroInspireInfo.Write(writer);

    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
