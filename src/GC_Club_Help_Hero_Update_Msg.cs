/*
 * Returns a feedback code and a count-prefixed list of ClubHeroHelpChangeInfo entries, each
 * serializing itself. The optional byte trailer follows, and Write emits the same order Read
 * consumes.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 军团援助武将更新  ClubHeroHelpUpdate
/// </summary>
public class GC_Club_Help_Hero_Update_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Filled by Read in arrival order; Write uses its Count as the prefix.
  /// </summary>
  public List<ClubHeroHelpChangeInfo> clubHeroHelpChangeList = new List<ClubHeroHelpChangeInfo>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // A count of zero or less adds nothing, and earlier entries are kept.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubHeroHelpChangeInfo vo = new ClubHeroHelpChangeInfo();
      vo.Read(reader);
      clubHeroHelpChangeList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubHeroHelpChangeList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubHeroHelpChangeList[i].Write(writer);
    }

    // For example, optionalSize 1 with a 1-byte array writes 1 and the byte; optionalSize 0 writes
    // 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
