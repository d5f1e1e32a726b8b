/// <summary>
/// Carries a feedback code, a list of OrnamentsInfo entries and an optional byte trailer. The list
/// is framed by an int count that Write takes from the list's Count.
/// </summary>
public class GC_Get_OrnamentsInfo_List_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<OrnamentsInfo> updateOrnamentsList = new System.Collections.Generic.List<OrnamentsInfo>();
  #endregion

  #region Methods
  public      GC_Get_OrnamentsInfo_List_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          OrnamentsInfo updateOrnamentsList_1 = new OrnamentsInfo();
          updateOrnamentsList_1.Read(reader);
          this.updateOrnamentsList.Add(updateOrnamentsList_1);
      }
    }
    // The trailer comes after the last entry, so an entry that reads too few or too many bytes
    // shifts this size value.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = updateOrnamentsList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      updateOrnamentsList[i].Write(writer);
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
