/// <summary>
/// Reads and writes a reply of a feedback code, a list of plain int chip values and an optional
/// byte trailer. The list is an int count followed by one int per element.
/// </summary>
public class GC_Grab_OrnamentsChipList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<int> chipList = new System.Collections.Generic.List<int>();
  #endregion

  #region Methods
  public      GC_Grab_OrnamentsChipList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // Values are appended to chipList in stream order. A count of 2 reads two ints, and the
      // trailer size follows directly after them.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          this.chipList.Add(reader.readInt());
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = chipList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
        writer.writeInt(chipList[i]);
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
