/*
 * Decodes and encodes one message as a fixed sequence: four ints, a count-prefixed list of
 * ChargeFeeRewardBean items, then a short-prefixed optional byte trailer. Read and Write must
 * visit the fields in the same order, since nothing on the wire marks where one field ends.
 */
using System.Collections.Generic;

/// <summary>
/// Result of grabbing a red packet: what is left and who grabbed what.
/// </summary>
public class GC_Rob_ChargeFee_Msg {
  public int feedback;
  public int chargeFeeCount;
  public int robCount;
  public int robCostTime;
  public List<ChargeFeeRewardBean> chargeFeeRewardList = new List<ChargeFeeRewardBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.chargeFeeCount = reader.readInt();
    this.robCount = reader.readInt();
    this.robCostTime = reader.readInt();
    // Read appends to chargeFeeRewardList without clearing it, so reusing an instance keeps its
    // earlier items; a count of zero or less adds none.
    int chargeFeeRewardListCount = reader.readInt();
    for (int i = 0; i < chargeFeeRewardListCount; i++) {
      ChargeFeeRewardBean item = new ChargeFeeRewardBean();
      item.Read(reader);
      this.chargeFeeRewardList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.chargeFeeCount);
    writer.writeInt(this.robCount);
    writer.writeInt(this.robCostTime);
    writer.writeInt(this.chargeFeeRewardList.Count);
    for (int i = 0; i < this.chargeFeeRewardList.Count; i++) {
      this.chargeFeeRewardList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
