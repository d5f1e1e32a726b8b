/// <summary>
/// A daily-instance wave and whether its PvP fight is done.
/// </summary>
public class WarDailyPvp {
  public int waveId;
  public int isPvp;
  /// <summary>
  /// The length of optionalData; it travels as a short, so it holds at most 32767.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.waveId = reader.readInt();
    this.isPvp = reader.readInt();
    this.optionalSize = reader.readShort();
    // A size of 0 or below reads no bytes and leaves optionalData as it was.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.waveId);
    writer.writeInt(this.isPvp);
    // The bytes go out only when size and array agree. For example, size 4 with a 3-byte array
    // writes just a zero size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
