/// <summary>
/// State of one star gift box of a chapter.
/// </summary>
public class GiftInfo {
  /// <summary>
  /// Reads and writes one gift box's id and state, then a short size and, when that size is
  /// positive, that many optional bytes.
  /// </summary>
  public int giftId;
  public int state;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.giftId = reader.readInt();
    this.state = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.giftId);
    writer.writeInt(this.state);
    // Any mismatch between size and data writes size 0 with no bytes, which Read takes as no
    // optional data.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
