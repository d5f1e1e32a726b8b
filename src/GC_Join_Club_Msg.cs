/// <summary>
/// Reply to joining a club: joined or waiting for approval.
/// </summary>
public class GC_Join_Club_Msg {
  public int feedback;
  public int clubId;
  /// <summary>
  /// An int sent after clubId; both ints sit between feedback and the trailer.
  /// </summary>
  public int state;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads feedback, clubId and state in the order Write uses, then the size-prefixed trailer.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.clubId = reader.readInt();
    this.state = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.clubId);
    writer.writeInt(this.state);
    // Writes 0 unless the array has exactly optionalSize bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
