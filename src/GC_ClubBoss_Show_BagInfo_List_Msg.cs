/*
 * Carries a feedback code, the issend state int and a list of ClubBossItem entries, each of which
 * serializes itself. Both methods use the order feedback, issend, count, items, then the optional
 * trailer.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 军团BOSS 信息 list 返回军团信息 Club Boss Show Bag 
/// </summary>
public class GC_ClubBoss_Show_BagInfo_List_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 是否可发放 0未发放 1发放中 2已发放 issend
  /// </summary>
  public int issend;

  /// <summary>
  /// Filled by Read from a count-prefixed sequence; Write uses its current Count as the prefix.
  /// </summary>
  public List<ClubBossItem> showClubBossBagList = new List<ClubBossItem>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    issend = reader.readInt();
    // A count of zero or less leaves the list as it was.
    int count2 = reader.readInt();
    for (int i = 0; i < count2; i++) {
      ClubBossItem vo = new ClubBossItem();
      vo.Read(reader);
      showClubBossBagList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(issend);
    int count2 = showClubBossBagList.Count;
    writer.writeInt(count2);
    for (int i = 0; i < count2; i++) {
      showClubBossBagList[i].Write(writer);
    }

    // For example, optionalSize 3 with a 3-byte array writes 3 and the bytes, while a null array
    // writes only 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
