/// <summary>
/// Reply to taking a growth-fund reward.
/// </summary>
public class GC_Award_LevelUpFund_Msg {
  public int feedback;
  public FundRewardInfo fundRewardInfo = new FundRewardInfo();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // The nested FundRewardInfo reads its own level and tail here, before this message's tail, and
    // Write keeps that order.
    this.fundRewardInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.fundRewardInfo.Write(writer);
    // A zero size, null data or a length other than optionalSize writes 0 and no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
