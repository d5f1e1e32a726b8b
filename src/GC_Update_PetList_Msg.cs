/// <summary>
/// Pets changed.
/// </summary>
public class GC_Update_PetList_Msg {
  public int feedback;
  /// <summary>
  /// Length of optionalData on the wire; after feedback, this block is the message's only content.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // With optionalSize 5 but a 4-byte array, the check fails and only a zero short is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
