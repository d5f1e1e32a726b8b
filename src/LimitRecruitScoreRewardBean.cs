/*
 * Carries one score box, its scoreId and required score, with its rewards on the wire. Read and
 * Write keep the same order: scoreId, score, an int count followed by that many RewardData, then
 * the optional block.
 */
using System.Collections.Generic;

/// <summary>
/// A score box of the limited recruit and its rewards.
/// </summary>
public class LimitRecruitScoreRewardBean {
  public int scoreId;
  public int score;
  public List<RewardData> rewardList = new List<RewardData>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.scoreId = reader.readInt();
    this.score = reader.readInt();
    // A count of 0 or below reads no rewards; Read appends to rewardList, so a reused object keeps
    // its earlier rows.
    int rewardListCount = reader.readInt();
    for (int i = 0; i < rewardListCount; i++) {
      RewardData item = new RewardData();
      item.Read(reader);
      this.rewardList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.scoreId);
    writer.writeInt(this.score);
    writer.writeInt(this.rewardList.Count);
    for (int i = 0; i < this.rewardList.Count; i++) {
      this.rewardList[i].Write(writer);
    }
    // The optional bytes go out only when optionalSize is nonzero and equals the array length;
    // otherwise a zero length is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
