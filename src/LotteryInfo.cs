/// <summary>
/// State of one treasure lottery: draws left and free cooldown.
/// </summary>
public class LotteryInfo {
  public int id;
  public int leftTimes;
  public long freeCdTime;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads id, leftTimes and the long freeCdTime, then the optional block, in the same order Write
  /// uses.
  /// </summary>
  public void Read(MsgReader reader) {
    this.id = reader.readInt();
    this.leftTimes = reader.readInt();
    this.freeCdTime = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.id);
    writer.writeInt(this.leftTimes);
    writer.writeLong(this.freeCdTime);
    // Example: optionalSize 2 with a 2-byte array writes 2 and then the bytes; with null data it
    // writes 0 and nothing more.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
