/// <summary>
/// When the world red packets may be asked for again.
/// </summary>
public class GC_ChargeFee_Time_Msg {
  public int feedback;
  /// <summary>
  /// Read and written as an 8-byte long right after feedback.
  /// </summary>
  public long chargeFeeTime;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Order: int feedback, long chargeFeeTime, short size, then the bytes when the size is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.chargeFeeTime = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeLong(this.chargeFeeTime);
    // Mismatched or empty trailers go out as size 0, so the time value is always followed by a
    // valid length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
