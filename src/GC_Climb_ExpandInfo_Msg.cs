/// <summary>
/// Tower treasure and hidden floor state.
/// </summary>
public class GC_Climb_ExpandInfo_Msg {
  /// <summary>
  /// The first int of the message.
  /// </summary>
  public int feedback;
  public int precious;
  public int preciousstatus;
  public int hiddenpass;
  public int hiddenpassstatus;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads five ints in a fixed order (feedback, precious, preciousstatus, hiddenpass,
  /// hiddenpassstatus), then the trailer. Write emits them in the same order, so reordering either
  /// method misaligns every later field.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.precious = reader.readInt();
    this.preciousstatus = reader.readInt();
    this.hiddenpass = reader.readInt();
    this.hiddenpassstatus = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.precious);
    writer.writeInt(this.preciousstatus);
    writer.writeInt(this.hiddenpass);
    writer.writeInt(this.hiddenpassstatus);
    // After the five ints, 0 is written unless optionalData has exactly optionalSize bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
