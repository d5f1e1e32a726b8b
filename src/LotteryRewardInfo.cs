/// <summary>
/// An item won by a lottery draw.
/// </summary>
public class LotteryRewardInfo {
  public int itemType;
  public int itemId;
  public int itemCount;
  public int isMessage;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads four ints, then a short length and, only when it is positive, that many trailing bytes;
  /// a zero or negative length leaves optionalData as it was.
  /// </summary>
  public void Read(MsgReader reader) {
    this.itemType = reader.readInt();
    this.itemId = reader.readInt();
    this.itemCount = reader.readInt();
    this.isMessage = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.itemType);
    writer.writeInt(this.itemId);
    writer.writeInt(this.itemCount);
    writer.writeInt(this.isMessage);
    // The trailing block is sent only when optionalSize is nonzero and matches optionalData's
    // length; otherwise a bare zero length is written, which Read takes as no trailing bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
