/*
 * Returns a feedback code and a count-prefixed list of ClubHeroHelpInfo entries, each reading and
 * writing its own fields. The optional byte trailer ends the message in both directions.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 查看军团援助列表 ClubHeroHelpList
/// </summary>
public class GC_Club_HeroHelpList_Show_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Read appends to this list, so a reused instance would hold old and new entries together.
  /// </summary>
  public List<ClubHeroHelpInfo> clubHeroHelpInfoList = new List<ClubHeroHelpInfo>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // Zero or a negative count yields no entries.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubHeroHelpInfo vo = new ClubHeroHelpInfo();
      vo.Read(reader);
      clubHeroHelpInfoList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubHeroHelpInfoList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubHeroHelpInfoList[i].Write(writer);
    }

    // A mismatched or null optional array is written as size 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
