/*
 * Reads and writes one exchange entry as a message body: an item ID, two count-prefixed reward
 * lists, three counters and an optional byte tail. Write emits the fields in the same order Read
 * consumes them, so the two must change together.
 */
using System.Collections.Generic;

/// <summary>
/// One exchange of an exchange activity and how often it can still be made.
/// </summary>
public class ExchangeActivityItemBean {
  public int itemId;
  public List<RewardData> itemRewardList = new List<RewardData>();
  public List<RewardData> afterConsumeList = new List<RewardData>();
  public int canExchangeTimes;
  public int getExchangeTimes;
  public int resetType;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.itemId = reader.readInt();
    int itemRewardListCount = reader.readInt();
    // Items are appended to lists created with the object, so reading twice into one instance
    // accumulates entries.
    for (int i = 0; i < itemRewardListCount; i++) {
      RewardData item = new RewardData();
      item.Read(reader);
      this.itemRewardList.Add(item);
    }
    int afterConsumeListCount = reader.readInt();
    for (int i = 0; i < afterConsumeListCount; i++) {
      RewardData item = new RewardData();
      item.Read(reader);
      this.afterConsumeList.Add(item);
    }
    this.canExchangeTimes = reader.readInt();
    this.getExchangeTimes = reader.readInt();
    this.resetType = reader.readInt();
    this.optionalSize = reader.readShort();
    // A size of zero or less carries no bytes and leaves optionalData null.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.itemId);
    writer.writeInt(this.itemRewardList.Count);
    for (int i = 0; i < this.itemRewardList.Count; i++) {
      this.itemRewardList[i].Write(writer);
    }
    writer.writeInt(this.afterConsumeList.Count);
    for (int i = 0; i < this.afterConsumeList.Count; i++) {
      this.afterConsumeList[i].Write(writer);
    }
    writer.writeInt(this.canExchangeTimes);
    writer.writeInt(this.getExchangeTimes);
    writer.writeInt(this.resetType);
    // The tail is written only when optionalSize matches optionalData's length; with a size of 4
    // and 3 bytes of data, only a zero size goes out.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
