/*
 * Carries a tower floor number and its list of Pass entries. Both methods use the same order:
 * feedback, steps, a count-prefixed list of Pass elements that serialize themselves, then the
 * short-sized byte trailer.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 爬塔楼层信息
/// </summary>
public class GC_Climb_StepsInfo_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// 楼层
  /// </summary>
  public int steps;
  /// <summary>
  /// List PassRole
  /// </summary>
  public List<Pass> passRoleList = new List<Pass>();

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    steps = reader.readInt();
    // A count of zero or less yields no entries, and Read appends to whatever the list already
    // holds.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      Pass vo = new Pass();
      vo.Read(reader);
      passRoleList.Add(vo);
    }

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(steps);
    int count1 = passRoleList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      passRoleList[i].Write(writer);
    }

    // If optionalSize and the array length disagree, only a zero size is written.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
