/*
 * Holds an int and a list of ActivityList records, each of which decodes and encodes itself, plus
 * an optional byte trailer sized by a short. Read and Write walk these parts in the same order.
 */
using System.Collections.Generic;

/// <summary>
/// The running operation activities.
/// </summary>
public class GC_Show_Activity_Msg {
  public int feedback;
  public List<ActivityList> activityList = new List<ActivityList>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // With a count of 3, three new ActivityList objects are created and each reads its own fields
    // before the trailer size is read.
    int activityListCount = reader.readInt();
    for (int i = 0; i < activityListCount; i++) {
      ActivityList item = new ActivityList();
      item.Read(reader);
      this.activityList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.activityList.Count);
    for (int i = 0; i < this.activityList.Count; i++) {
      this.activityList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
