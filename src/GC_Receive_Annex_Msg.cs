/*
 * Reads and writes a mail-attachment reply: a feedback int, a long key, a count-prefixed
 * RewardData list and an optional byte block. Read appends one RewardData per counted entry in
 * stream order. Write emits the list's live Count before the entries, so the count and the entries
 * always agree.
 */
using System.Collections.Generic;

/// <summary>
/// Reply to taking a mail's attachments, with the rewards.
/// </summary>
public class GC_Receive_Annex_Msg {
  public int feedback;
  public long key;
  public List<RewardData> rewardDataList = new List<RewardData>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // key is eight bytes wide and must come before the reward count.
    this.key = reader.readLong();
    int rewardDataListCount = reader.readInt();
    for (int i = 0; i < rewardDataListCount; i++) {
      RewardData item = new RewardData();
      item.Read(reader);
      this.rewardDataList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeLong(this.key);
    writer.writeInt(this.rewardDataList.Count);
    for (int i = 0; i < this.rewardDataList.Count; i++) {
      this.rewardDataList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
