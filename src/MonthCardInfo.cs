/// <summary>
/// State of one monthly card.
/// </summary>
public class MonthCardInfo {
  public int rechargeId;
  public int status;
  public int leftDays;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads three ints, then a short length; bytes are read only for a positive length, so for zero
  /// or negative lengths optionalData stays as it was.
  /// </summary>
  public void Read(MsgReader reader) {
    this.rechargeId = reader.readInt();
    this.status = reader.readInt();
    this.leftDays = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.rechargeId);
    writer.writeInt(this.status);
    writer.writeInt(this.leftDays);
    // A null optionalData, or one whose length differs from optionalSize, is sent as a zero length
    // with no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
