/// <summary>
/// State of one share task.
/// </summary>
public class Share {
  public int shareid;
  public int status;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads the two ints, then the optional bytes only when the size is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.shareid = reader.readInt();
    this.status = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.shareid);
    writer.writeInt(this.status);
    // Writes a zero size unless optionalData exists and its length equals optionalSize.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
