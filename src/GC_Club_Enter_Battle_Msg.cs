/*
 * Returns a feedback code and a count-prefixed list of ClubCastleInfo entries, each of which
 * serializes itself. The optional byte trailer follows, and Read and Write use the same order.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 进入军团战界面 EnterClubBattle
/// </summary>
public class GC_Club_Enter_Battle_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Its Count becomes the prefix in Write; Read fills it in stream order.
  /// </summary>
  public List<ClubCastleInfo> clubCastleInfoList = new List<ClubCastleInfo>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // No entries are read when the count is zero or less.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubCastleInfo vo = new ClubCastleInfo();
      vo.Read(reader);
      clubCastleInfoList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubCastleInfoList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubCastleInfoList[i].Write(writer);
    }

    // If the size and array disagree, only 0 is written and the bytes are dropped.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
