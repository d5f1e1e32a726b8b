/// <summary>
/// The player's own club job and contribution.
/// </summary>
public class MyInfoBean {
  public int title;
  public int curContribute;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads two ints, then a short length; bytes follow only for a positive length, so a zero or
  /// negative length leaves optionalData unchanged.
  /// </summary>
  public void Read(MsgReader reader) {
    this.title = reader.readInt();
    this.curContribute = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.title);
    writer.writeInt(this.curContribute);
    // optionalData is written only when its length equals a nonzero optionalSize; anything else is
    // sent as a zero length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
