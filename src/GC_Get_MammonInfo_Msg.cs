/// <summary>
/// Reads and writes a reply of feedback, status, surplustime, surpluscount and totaldiamond,
/// followed by an optional byte trailer. surplustime is the one long field. Read and Write handle
/// all five fields in the same order, so the trailer size lands where the reader expects it.
/// </summary>
public class GC_Get_MammonInfo_Msg {
  #region Attributes
  public int feedback;
  public int status;
  public long surplustime;
  public int surpluscount;
  public int totaldiamond;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_MammonInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.status = reader.readInt();
    this.surplustime = reader.readLong();
    this.surpluscount = reader.readInt();
    this.totaldiamond = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.status);
    writer.writeLong(this.surplustime);
    writer.writeInt(this.surpluscount);
    writer.writeInt(this.totaldiamond);
    // Writing 0 here tells Read to skip the trailer bytes entirely.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion

}
