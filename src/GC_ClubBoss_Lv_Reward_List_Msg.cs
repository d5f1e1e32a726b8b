/*
 * Holds two int lists, fist and repetition, plus a feedback code. They are serialized in that
 * order, with the feedback after the lists rather than first. Each list goes out as an int count
 * followed by its ints, and the optional byte trailer closes the message.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 关卡首次通关奖励 Club Boss Reward List
/// </summary>
public class GC_ClubBoss_Lv_Reward_List_Msg
{
  /// <summary>
  /// List fist
  /// </summary>
  public List<int> fist = new List<int>();
  /// <summary>
  /// List repetition
  /// </summary>
  public List<int> repetition = new List<int>();
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    // Read appends to the existing lists, so a reused instance keeps its earlier entries.
    int count0 = reader.readInt();
    for (int i = 0; i < count0; i++) {
      fist.Add(reader.readInt());
    }
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      repetition.Add(reader.readInt());
    }
    feedback = reader.readInt();

    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    int count0 = fist.Count;
    writer.writeInt(count0);
    for (int i = 0; i < count0; i++) {
      writer.writeInt(fist[i]);
    }
    int count1 = repetition.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      writer.writeInt(repetition[i]);
    }
    // The feedback int must follow both lists to match the order Read consumes.
    writer.writeInt(feedback);

    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
