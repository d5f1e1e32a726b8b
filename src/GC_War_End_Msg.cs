/*
 * Moves a battle result between a MsgReader and a MsgWriter. The layout is feedback, then waveId,
 * win, star, num and isFast as ints, an int count with that many RewardsInfo entries, and a short
 * length with optional bytes. Read and Write keep these six ints in exactly this order, so
 * swapping any two would silently shift every value after them.
 */
using System.Collections.Generic;

/// <summary>
/// Result of a battle: win, stars and rewards.
/// </summary>
public class GC_War_End_Msg {
  public int feedback;
  public int waveId;
  public int win;
  public int star;
  public int num;
  public int isFast;
  public List<RewardsInfo> RewardsList = new List<RewardsInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.waveId = reader.readInt();
    this.win = reader.readInt();
    this.star = reader.readInt();
    this.num = reader.readInt();
    this.isFast = reader.readInt();
    int RewardsListCount = reader.readInt();
    for (int i = 0; i < RewardsListCount; i++) {
      RewardsInfo item = new RewardsInfo();
      item.Read(reader);
      // Rewards are appended, so a reused instance keeps earlier ones.
      this.RewardsList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.waveId);
    writer.writeInt(this.win);
    writer.writeInt(this.star);
    writer.writeInt(this.num);
    writer.writeInt(this.isFast);
    writer.writeInt(this.RewardsList.Count);
    for (int i = 0; i < this.RewardsList.Count; i++) {
      this.RewardsList[i].Write(writer);
    }
    // Only a matching optional block is sent.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
