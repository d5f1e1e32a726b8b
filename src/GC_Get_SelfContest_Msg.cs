/// <summary>
/// Decodes and encodes a reply with feedback, wincount and failcount ints, a list of
/// ContestBattleInfo records and an optional byte trailer. The three ints come first, then an int
/// record count and the records, then the trailer. Read and Write must agree on that order.
/// </summary>
public class GC_Get_SelfContest_Msg {
  #region Attributes
  public int feedback;
  public int wincount;
  public int failcount;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestBattleInfo> histroyEliminateInfoList = new System.Collections.Generic.List<ContestBattleInfo>();
  #endregion

  #region Methods
  public      GC_Get_SelfContest_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.wincount = reader.readInt();
    this.failcount = reader.readInt();
    {
      // The count is taken as-is: zero or a negative value leaves the list as it was.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestBattleInfo histroyEliminateInfoList_1 = new ContestBattleInfo();
          histroyEliminateInfoList_1.Read(reader);
          this.histroyEliminateInfoList.Add(histroyEliminateInfoList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.wincount);
    writer.writeInt(this.failcount);
    int len = histroyEliminateInfoList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      histroyEliminateInfoList[i].Write(writer);
    }
    // Any mismatch between optionalSize and optionalData's length writes a 0 size instead.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
