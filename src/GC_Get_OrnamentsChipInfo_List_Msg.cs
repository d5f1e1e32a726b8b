/// <summary>
/// Decodes and encodes a reply containing a feedback code, a list of OrnamentsChipInfo entries and
/// an optional byte trailer. The list goes on the wire as an int count followed by each entry's own
/// serialization. Read and Write must keep feedback, list and trailer in that order.
/// </summary>
public class GC_Get_OrnamentsChipInfo_List_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<OrnamentsChipInfo> updateOrnamentsChipList = new System.Collections.Generic.List<OrnamentsChipInfo>();
  #endregion

  #region Methods
  public      GC_Get_OrnamentsChipInfo_List_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // Decoded entries are appended, so reading into a reused instance adds to the entries
      // already present.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          OrnamentsChipInfo updateOrnamentsChipList_1 = new OrnamentsChipInfo();
          updateOrnamentsChipList_1.Read(reader);
          this.updateOrnamentsChipList.Add(updateOrnamentsChipList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = updateOrnamentsChipList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      updateOrnamentsChipList[i].Write(writer);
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
