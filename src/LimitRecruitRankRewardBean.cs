/*
 * Carries one band of ranks, minRank to maxRank, and its rewards on the wire. Read and Write keep
 * the same order: the two ranks, an int count followed by that many RewardData, then the optional
 * block.
 */
using System.Collections.Generic;

/// <summary>
/// Rewards of a band of ranks in the limited recruit.
/// </summary>
public class LimitRecruitRankRewardBean {
  public int minRank;
  public int maxRank;
  public List<RewardData> rewardList = new List<RewardData>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.minRank = reader.readInt();
    this.maxRank = reader.readInt();
    // A count of 0 or below reads no rewards; Read appends to rewardList, so reading into a used
    // object adds to its old rows.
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
    writer.writeInt(this.minRank);
    writer.writeInt(this.maxRank);
    writer.writeInt(this.rewardList.Count);
    for (int i = 0; i < this.rewardList.Count; i++) {
      this.rewardList[i].Write(writer);
    }
    // The optional bytes are written only when optionalSize is nonzero and matches the array
    // length; otherwise a zero length goes out.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
