/// <summary>
/// Reads and writes a reply holding a feedback code, a list of ContestBattleInfo records and an
/// optional byte trailer. Each record serializes itself through its own Read and Write, so this
/// class only frames the list with an int count. The order feedback, count, records, trailer size,
/// trailer bytes must stay the same on both sides.
/// </summary>
public class GC_Get_LastContest_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestBattleInfo> histroyEliminateInfoList = new System.Collections.Generic.List<ContestBattleInfo>();
  #endregion

  #region Methods
  public      GC_Get_LastContest_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // Each record is a new ContestBattleInfo filled from the stream and appended in wire order.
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
    int len = histroyEliminateInfoList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      histroyEliminateInfoList[i].Write(writer);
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
