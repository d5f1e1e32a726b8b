/// <summary>
/// Decodes and encodes a grab result reply: feedback and status ints, a list of int chip values, a
/// result int, a list of RewardsList entries and an optional byte trailer. On the wire, result sits
/// between the two lists rather than next to status. Read and Write must keep that exact sequence.
/// </summary>
public class GC_Grab_Result_Msg {
  #region Attributes
  public int feedback;
  public int status;
  public int result;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<int> chipList = new System.Collections.Generic.List<int>();
  public System.Collections.Generic.List<RewardsList> rewardsList = new System.Collections.Generic.List<RewardsList>();
  #endregion

  #region Methods
  public      GC_Grab_Result_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.status = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          this.chipList.Add(reader.readInt());
      }
    }
    // result is read only after every chip value, so a wrong chip count misplaces it and every
    // field after it.
    this.result = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          RewardsList rewardsList_1 = new RewardsList();
          rewardsList_1.Read(reader);
          this.rewardsList.Add(rewardsList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.status);
    int len = chipList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
        writer.writeInt(chipList[i]);
    }
    writer.writeInt(this.result);
    // len is reused for the rewards list, which is framed by its own count.
    len = rewardsList.Count;
    writer.writeInt(len);
    for (int j = 0; j<len;j++) {
      rewardsList[j].Write(writer);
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
