/// <summary>
/// Growth-fund reward of one level.
/// </summary>
public class FundRewardInfo {
  public int lv;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads the level, then the optional tail: a short size followed by that many bytes, only when
  /// the size is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.lv = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.lv);
    // A size that is zero or disagrees with the data's length is written as 0, with no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
