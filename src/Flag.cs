/// <summary>
/// A beast soul held, with the kind of change the server reports.
/// </summary>
public class Flag {
  public int id;
  public int count;
  public int statusType;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads id, count and statusType, then a short size and, when that size is positive, that many
  /// bytes.
  /// </summary>
  public void Read(MsgReader reader) {
    this.id = reader.readInt();
    this.count = reader.readInt();
    this.statusType = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.id);
    writer.writeInt(this.count);
    writer.writeInt(this.statusType);
    // The byte tail is written only when optionalSize is nonzero and equals the data's length;
    // otherwise a zero size is written and the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
