/// <summary>
/// A top-up whose first purchase still pays double.
/// </summary>
public class ChargeFirstDoubleInfo {
  public int chargeId;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// The field order here, chargeId then the optional block, must match Write.
  /// </summary>
  public void Read(MsgReader reader) {
    this.chargeId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.chargeId);
    // A size that disagrees with the array length, or a null array, is sent as an empty optional
    // block.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
