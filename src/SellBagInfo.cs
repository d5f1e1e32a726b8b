/// <summary>
/// An item stack to sell.
/// </summary>
public class SellBagInfo {
  public int bagType;
  public long key;
  public int count;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Read and Write share the field order bagType, key, count, and optional block. A positive
  /// optionalSize is followed by exactly that many bytes.
  /// </summary>
  public void Read(MsgReader reader) {
    this.bagType = reader.readInt();
    this.key = reader.readLong();
    this.count = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.bagType);
    writer.writeLong(this.key);
    writer.writeInt(this.count);
    // A size with no matching data is sent as zero. For example, optionalSize 2 with a null
    // optionalData writes only the zero short.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
