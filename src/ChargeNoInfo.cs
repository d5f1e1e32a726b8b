/// <summary>
/// A top-up order number sent to ask for its status.
/// </summary>
public class ChargeNoInfo {
  public long chargeNo;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.chargeNo = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  /// <summary>
  /// Sent inside CG_Check_Charge_Status, one record per order number, in list order.
  /// </summary>
  public void Write(MsgWriter writer) {
    writer.writeLong(this.chargeNo);
    // A null array or a length that disagrees with optionalSize is sent as size 0 with no bytes,
    // so Write never emits a block whose bytes disagree with its size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
