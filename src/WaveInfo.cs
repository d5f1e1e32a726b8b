/// <summary>
/// Progress of one wave: stars, fights and resets.
/// </summary>
public class WaveInfo {
  public int waveId;
  public int star;
  public int num;
  public int isPvp;
  public int resetTimes;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads five ints in the order waveId, star, num, isPvp, resetTimes, then the optional block;
  /// Write emits them in the same order.
  /// </summary>
  public void Read(MsgReader reader) {
    this.waveId = reader.readInt();
    this.star = reader.readInt();
    this.num = reader.readInt();
    this.isPvp = reader.readInt();
    this.resetTimes = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.waveId);
    writer.writeInt(this.star);
    writer.writeInt(this.num);
    writer.writeInt(this.isPvp);
    writer.writeInt(this.resetTimes);
    // Writes size zero unless optionalData exists with exactly optionalSize bytes, so the size
    // written always matches the bytes that follow.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
