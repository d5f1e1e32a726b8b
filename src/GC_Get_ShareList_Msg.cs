/// <summary>
/// Serializes a reply of a feedback code, a list of Share entries and an optional byte trailer. The
/// list is framed by an int count, and Read and Write use the same order.
/// </summary>
public class GC_Get_ShareList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<Share> shareList = new System.Collections.Generic.List<Share>();
  #endregion

  #region Methods
  public      GC_Get_ShareList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          Share shareList_1 = new Share();
          shareList_1.Read(reader);
          this.shareList.Add(shareList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // With an empty list, Write emits a 0 count and no entries, and Read then builds no entries.
    int len = shareList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      shareList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }

  #endregion
}
