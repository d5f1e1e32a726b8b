/*
 * Returns a feedback code and a count-prefixed list of ClubDiceRankBean entries. Each entry
 * serializes itself on the shared reader or writer, and the optional byte trailer ends the message
 * in both directions.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 军团骰子排行 ClubDiceRank
/// </summary>
public class GC_Club_Dice_Rank_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Read appends to this list, so an instance is expected to be read only once.
  /// </summary>
  public List<ClubDiceRankBean> clubDiceRankList = new List<ClubDiceRankBean>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // A zero or negative count leaves the list unchanged.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubDiceRankBean vo = new ClubDiceRankBean();
      vo.Read(reader);
      clubDiceRankList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubDiceRankList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubDiceRankList[i].Write(writer);
    }

    // For example, three entries and a matching 2-byte trailer write 3, the entries, then 2 and
    // the bytes.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
