/// <summary>
/// Reads and writes a reply that carries a feedback code, a list of ContestRoleInfo entries and an
/// optional byte trailer. Read and Write go through the same order: the feedback int, the entry
/// count, each entry, the trailer size, then the trailer bytes. Changing one side without the other
/// breaks the stream.
/// </summary>
public class GC_Get_HistroyHigh_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestRoleInfo> roleInfo = new System.Collections.Generic.List<ContestRoleInfo>();
  #endregion

  #region Methods
  public      GC_Get_HistroyHigh_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // A count of zero or less skips the loop, and decoded entries are appended to whatever
      // roleInfo already holds.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestRoleInfo roleInfo_1 = new ContestRoleInfo();
          roleInfo_1.Read(reader);
          this.roleInfo.Add(roleInfo_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = roleInfo.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      roleInfo[i].Write(writer);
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
