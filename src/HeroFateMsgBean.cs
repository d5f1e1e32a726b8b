/// <summary>
/// A hero fate that was triggered.
/// </summary>
public class HeroFateMsgBean {
  public int fateId;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads fateId and then the optional block; a length of zero or less leaves optionalData
  /// untouched.
  /// </summary>
  public void Read(MsgReader reader) {
    this.fateId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.fateId);
    // Falls back to a zero length when size and byte array disagree, keeping the length prefix
    // consistent with the bytes that follow.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
