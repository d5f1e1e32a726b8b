/// <summary>
/// Carries feedback, wincount, failcount and isout ints, a list of ContestBattleInfo records and an
/// optional byte trailer. The four ints come before the record count, the count comes before the
/// records, and the trailer follows. Read and Write use that same sequence.
/// </summary>
public class GC_Get_SelfScheduleInfo_Msg {
  #region Attributes
  public int feedback;
  public int wincount;
  public int failcount;
  public int isout;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestBattleInfo> battleInfoList = new System.Collections.Generic.List<ContestBattleInfo>();
  #endregion

  #region Methods
  public      GC_Get_SelfScheduleInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.wincount = reader.readInt();
    this.failcount = reader.readInt();
    this.isout = reader.readInt();
    {
      // Records are built one at a time from the stream, so each ContestBattleInfo.Read must
      // consume exactly its own bytes for the next record to line up.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestBattleInfo battleInfoList_1 = new ContestBattleInfo();
          battleInfoList_1.Read(reader);
          this.battleInfoList.Add(battleInfoList_1);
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
    writer.writeInt(this.isout);
    int len = battleInfoList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      battleInfoList[i].Write(writer);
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
