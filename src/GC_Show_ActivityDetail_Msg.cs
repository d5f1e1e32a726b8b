/*
 * Serializes four ints, then a list of ActivityItemBean records preceded by its count, then an
 * optional byte trailer sized by a short. Read fills a fresh instance in that order and Write
 * mirrors it field by field, so adding a field means adding it at the same position in both
 * methods.
 */
using System.Collections.Generic;

/// <summary>
/// The detail of one operation activity.
/// </summary>
public class GC_Show_ActivityDetail_Msg {
  public int feedback;
  public int activityId;
  public int globalRewardState;
  public int curDay;
  public List<ActivityItemBean> activityItemBeanList = new List<ActivityItemBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.activityId = reader.readInt();
    this.globalRewardState = reader.readInt();
    this.curDay = reader.readInt();
    // The count is read after curDay and before the items; Read adds to activityItemBeanList, so
    // items from an earlier call stay in front of the new ones.
    int activityItemBeanListCount = reader.readInt();
    for (int i = 0; i < activityItemBeanListCount; i++) {
      ActivityItemBean item = new ActivityItemBean();
      item.Read(reader);
      this.activityItemBeanList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.activityId);
    writer.writeInt(this.globalRewardState);
    writer.writeInt(this.curDay);
    writer.writeInt(this.activityItemBeanList.Count);
    for (int i = 0; i < this.activityItemBeanList.Count; i++) {
      this.activityItemBeanList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
