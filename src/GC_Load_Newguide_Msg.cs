/// <summary>
/// Where the player stands in the beginners' guide.
/// </summary>
public class GC_Load_Newguide_Msg {
  public int feedback;
  /// <summary>
  /// step and detailedStep are two ints that travel in this order after feedback.
  /// </summary>
  public int step;
  public int detailedStep;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads feedback, step and detailedStep, then the short size and, when it is positive, that many
  /// bytes.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.step = reader.readInt();
    this.detailedStep = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.step);
    writer.writeInt(this.detailedStep);
    // Sends 0 unless optionalData holds exactly optionalSize bytes; for example, size 2 with null
    // data sends 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
