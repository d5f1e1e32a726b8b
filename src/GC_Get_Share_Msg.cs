/// <summary>
/// Reads and writes a reply of feedback, invitationcount and invitationstatus ints, the
/// invitationnum string and an optional byte trailer, all in the same order in Read and Write.
/// </summary>
public class GC_Get_Share_Msg {
  #region Attributes
  public int feedback;
  public int invitationcount;
  public int invitationstatus;
  public string invitationnum;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_Share_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.invitationcount = reader.readInt();
    this.invitationstatus = reader.readInt();
    // invitationnum is the only string field. It is read with readUTF and written with writeUTF,
    // so both sides must use that pair.
    this.invitationnum = reader.readUTF();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.invitationcount);
    writer.writeInt(this.invitationstatus);
    writer.writeUTF(this.invitationnum);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion

}
