/// <summary>
/// Progress of one sign-in calendar.
/// </summary>
public class SignInInfo {
  public int type;
  public int status;
  public int progress;
  /// <summary>
  /// Length of the trailing optional bytes; a value of zero or less means no bytes follow it on the
  /// wire.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.type = reader.readInt();
    this.status = reader.readInt();
    this.progress = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.type);
    writer.writeInt(this.status);
    writer.writeInt(this.progress);
    // The length is written as zero, with no bytes, unless optionalData exists and is exactly
    // optionalSize long, so the written length always matches the bytes that follow.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
