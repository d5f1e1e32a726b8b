/*
 * Returns a feedback code and a count-prefixed list of ClubBattleRankInfo entries, each
 * serializing itself, followed by the optional byte trailer. Read and Write follow the same order,
 * and list order on the wire is kept as list order.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 军团战结束军团排行 Club Battle Rank
/// </summary>
public class GC_Club_Battle_Rank_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Entries are appended by Read in the order they arrive.
  /// </summary>
  public List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // A count of zero or less yields an empty list.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubBattleRankInfo vo = new ClubBattleRankInfo();
      vo.Read(reader);
      clubBattleRankInfoList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubBattleRankInfoList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubBattleRankInfoList[i].Write(writer);
    }

    // For example, size 4 with a 4-byte array writes both; size 4 with no array writes 0.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
