/// <summary>
/// Serializes a reply of feedback and invitationcount ints followed by an optional byte trailer,
/// using the same field order in Read and Write.
/// </summary>
public class GC_Get_Invitation_Msg {
  #region Attributes
  public int feedback;
  public int invitationcount;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_Invitation_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.invitationcount = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.invitationcount);
    // A negative optionalSize can never equal an array length, so it also falls into this branch
    // and writes a 0 size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
