/// <summary>
/// Carries two ints, feedback then invitationid, followed by an optional byte trailer. Write emits
/// them in the same order that Read consumes them.
/// </summary>
public class GC_Get_InvitationReward_Msg {
  #region Attributes
  public int feedback;
  public int invitationid;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_InvitationReward_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.invitationid = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.invitationid);
    // A size of 3 with a 2-byte array, or any null array, writes only a 0 size and no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
