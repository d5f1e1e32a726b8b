/*
 * Returns a page of clubs: a feedback int, a short page number and a count-prefixed list of
 * ClubInfoBean entries, each serializing itself. The optional byte trailer comes last.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 军团列表 ClubList
/// </summary>
public class GC_Club_List_Info_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 页数
  /// </summary>
  public short page;

  public List<ClubInfoBean> clubList = new List<ClubInfoBean>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    // page is a short and the list count an int, so both sides must keep these widths for the
    // layout to match.
    page = reader.readShort();
    // A count of zero or less leaves clubList unchanged.
    int count2 = reader.readInt();
    for (int i = 0; i < count2; i++) {
      ClubInfoBean vo = new ClubInfoBean();
      vo.Read(reader);
      clubList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeShort(page);
    int count2 = clubList.Count;
    writer.writeInt(count2);
    for (int i = 0; i < count2; i++) {
      clubList[i].Write(writer);
    }

    // For example, optionalSize 2 with a null array writes only 0 and no bytes.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
