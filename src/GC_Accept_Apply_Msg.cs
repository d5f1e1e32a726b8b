/// <summary>
/// Reply to accepting a club application, with the applicant's state.
/// </summary>
public class GC_Accept_Apply_Msg {
  public int feedback;
  public int applyState;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads feedback and applyState, then a short size and, when it is above zero, that many bytes.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.applyState = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.applyState);
    // Writes the tail only when size and data agree; any mismatch or null data sends a zero size,
    // so Read gets no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
