/// <summary>
/// An item stack in the bag.
/// </summary>
public class ItemBagInfo {
  public long key;
  public int itemId;
  public int count;
  public long getTime;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads key, itemId, count and getTime, then a short length and that many optional bytes; a
  /// length of 0 or below reads nothing and leaves optionalData as it was.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readLong();
    this.itemId = reader.readInt();
    this.count = reader.readInt();
    this.getTime = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    writer.writeInt(this.itemId);
    writer.writeInt(this.count);
    writer.writeLong(this.getTime);
    // Example: optionalSize 4 with a 3-byte array writes a 0 length and no bytes; only a nonzero
    // size equal to the array length sends the block.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
