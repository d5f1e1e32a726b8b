/// <summary>
/// Carries a feedback code, a list of Broadcast entries and an optional byte trailer, in the order
/// feedback, entry count, entries, trailer size, trailer bytes.
/// </summary>
public class GC_Get_SystemBroadcastList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<Broadcast> systemBroadcastList = new System.Collections.Generic.List<Broadcast>();
  #endregion

  #region Methods
  public      GC_Get_SystemBroadcastList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // Each Broadcast is created and read in turn, so a count of 3 reads three entries before the
      // trailer size.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          Broadcast systemBroadcastList_1 = new Broadcast();
          systemBroadcastList_1.Read(reader);
          this.systemBroadcastList.Add(systemBroadcastList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // Every element must be non-null, since Write is called on each one.
    int len = systemBroadcastList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      systemBroadcastList[i].Write(writer);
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
