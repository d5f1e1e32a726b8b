/// <summary>
/// Carries a feedback code, a list of RoleInfo entries and an optional byte trailer. On write, the
/// list is framed with an int count taken from grabRoleInfoList.Count.
/// </summary>
public class GC_Grab_RoleInfoList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<RoleInfo> grabRoleInfoList = new System.Collections.Generic.List<RoleInfo>();
  #endregion

  #region Methods
  public      GC_Grab_RoleInfoList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // Each RoleInfo reads its own fields, so this loop only decides how many entries to read;
      // they are appended to the existing list.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          RoleInfo grabRoleInfoList_1 = new RoleInfo();
          grabRoleInfoList_1.Read(reader);
          this.grabRoleInfoList.Add(grabRoleInfoList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = grabRoleInfoList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      grabRoleInfoList[i].Write(writer);
    }
    // A null optionalData writes a 0 size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
