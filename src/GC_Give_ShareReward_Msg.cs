/// <summary>
/// Serializes a reply made of only a feedback int and an optional byte trailer.
/// </summary>
public class GC_Give_ShareReward_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Give_ShareReward_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // Write sends a 0 size unless optionalSize is nonzero and equals optionalData's length, and in
    // that case Read skips the byte read.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
