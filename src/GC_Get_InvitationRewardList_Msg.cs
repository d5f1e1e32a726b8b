/// <summary>
/// Decodes and encodes a reply made of a feedback code, a list of plain int reward ids and an
/// optional byte trailer. The order is feedback, count, ids, trailer size, trailer bytes, and Read
/// and Write must keep it identical.
/// </summary>
public class GC_Get_InvitationRewardList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<int> rewardidlist = new System.Collections.Generic.List<int>();
  #endregion

  #region Methods
  public      GC_Get_InvitationRewardList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          this.rewardidlist.Add(reader.readInt());
      }
    }
    // If the size is zero or negative, no bytes are read and optionalData keeps its previous
    // value.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = rewardidlist.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
        writer.writeInt(rewardidlist[i]);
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
