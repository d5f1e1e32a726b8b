/*
 * Returns a feedback code and a list of ClubHeroInspireInfo entries. Each entry reads and writes
 * its own fields from the shared stream. The list is count-prefixed and followed by the optional
 * byte trailer in both directions.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 鼓舞随机选择的保留结果返回 ClubHeroInspireListGet
/// </summary>
public class GC_Club_Battle_InspireList_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// Write uses its Count as the prefix; Read appends decoded entries in stream order.
  /// </summary>
  public List<ClubHeroInspireInfo> clubHeroInspireInfoList = new List<ClubHeroInspireInfo>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // A zero or negative count adds no entries.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      ClubHeroInspireInfo vo = new ClubHeroInspireInfo();
      vo.Read(reader);
      clubHeroInspireInfoList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    int count1 = clubHeroInspireInfoList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      clubHeroInspireInfoList[i].Write(writer);
    }

    // A mismatched or missing optional array is written as size 0 with no bytes.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
