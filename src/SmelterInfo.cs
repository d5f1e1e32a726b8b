/// <summary>
/// An item sent to the smelter.
/// </summary>
public class SmelterInfo {
  public long key;
  public int itemType;
  public int count;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads fields in the same order Write emits them; optional bytes are read only when
  /// optionalSize is above zero, so a zero or negative size leaves optionalData untouched.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readLong();
    this.itemType = reader.readInt();
    this.count = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    writer.writeInt(this.itemType);
    writer.writeInt(this.count);
    // Writes size 0 unless the size is nonzero and matches the array; optionalSize 4 with a 3-byte
    // array sends 0 and no bytes, keeping the stream readable.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
