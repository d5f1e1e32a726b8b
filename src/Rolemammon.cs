/// <summary>
/// One bet on the god of wealth.
/// </summary>
public class Rolemammon {
  public string name;
  public int diamond;
  public long time;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads fields in the same order Write emits them. The optional bytes are read only when the
  /// size is above zero, so a zero or negative size leaves optionalData unchanged.
  /// </summary>
  public void Read(MsgReader reader) {
    this.name = reader.readUTF();
    this.diamond = reader.readInt();
    this.time = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeUTF(this.name);
    writer.writeInt(this.diamond);
    writer.writeLong(this.time);
    // The optional block is sent only when the size is nonzero and optionalData matches it
    // exactly. For example, optionalSize 4 with 3 bytes writes a zero size and drops the bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
