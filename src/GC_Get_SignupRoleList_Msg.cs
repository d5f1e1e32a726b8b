/// <summary>
/// Decodes and encodes a reply with a feedback code, a bettingCount int, a list of ContestRoleInfo
/// entries and an optional byte trailer. bettingCount is a plain field and not the list's length;
/// the list carries its own int count right after it.
/// </summary>
public class GC_Get_SignupRoleList_Msg {
  #region Attributes
  public int feedback;
  public int bettingCount;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestRoleInfo> signupRoleInfo = new System.Collections.Generic.List<ContestRoleInfo>();
  #endregion

  #region Methods
  public      GC_Get_SignupRoleList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.bettingCount = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestRoleInfo signupRoleInfo_1 = new ContestRoleInfo();
          signupRoleInfo_1.Read(reader);
          this.signupRoleInfo.Add(signupRoleInfo_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.bettingCount);
    // The written count comes from signupRoleInfo.Count and does not depend on bettingCount.
    int len = signupRoleInfo.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      signupRoleInfo[i].Write(writer);
    }
    // A trailer is emitted only when the size and the array length agree.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
