/*
 * Reads and writes one lottery reply: four scalars (feedback, id, leftTimes and a long
 * freeCdTime), two count-prefixed lists of reward and luck entries, then an optional byte block.
 * Each list is preceded by its int count. Write emits everything in the exact order Read consumes
 * it, so a change to one method must be made in the other as well.
 */
using System.Collections.Generic;

/// <summary>
/// Result of a lottery draw: rewards, luck and the lottery's new state.
/// </summary>
public class GC_Lottery_Msg {
  public int feedback;
  public int id;
  public int leftTimes;
  public long freeCdTime;
  public List<LotteryRewardInfo> lotteryRewardList = new List<LotteryRewardInfo>();
  public List<LotteryLuckInfo> lotteryLuckList = new List<LotteryLuckInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.id = reader.readInt();
    this.leftTimes = reader.readInt();
    // freeCdTime is the only eight-byte scalar here; reading it as an int would shift every later
    // field.
    this.freeCdTime = reader.readLong();
    int lotteryRewardListCount = reader.readInt();
    for (int i = 0; i < lotteryRewardListCount; i++) {
      LotteryRewardInfo item = new LotteryRewardInfo();
      item.Read(reader);
      this.lotteryRewardList.Add(item);
    }
    // The luck count is read only after every reward item is consumed, so a LotteryRewardInfo that
    // reads the wrong number of bytes also misplaces this count.
    int lotteryLuckListCount = reader.readInt();
    for (int i = 0; i < lotteryLuckListCount; i++) {
      LotteryLuckInfo item = new LotteryLuckInfo();
      item.Read(reader);
      this.lotteryLuckList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.id);
    writer.writeInt(this.leftTimes);
    writer.writeLong(this.freeCdTime);
    writer.writeInt(this.lotteryRewardList.Count);
    for (int i = 0; i < this.lotteryRewardList.Count; i++) {
      this.lotteryRewardList[i].Write(writer);
    }
    writer.writeInt(this.lotteryLuckList.Count);
    for (int i = 0; i < this.lotteryLuckList.Count; i++) {
      this.lotteryLuckList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
