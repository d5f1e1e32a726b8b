/// <summary>
/// Serializes the main contest reply: five int fields, a long clickWonderfulId, a list of
/// ContestBetting entries, a list of ContestTeamGroup entries and an optional byte trailer. Each
/// list is preceded by its own int count, and the betting list always comes before the team groups
/// on the wire. Read and Write must keep this exact sequence, because a shifted field would
/// misalign every value after it.
/// </summary>
public class GC_Get_MainContestInfo_Msg {
  #region Attributes
  public int feedback;
  public int hadsignup;
  public int herocount;
  public int teamNum;
  public int buffId;
  public long clickWonderfulId;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<ContestBetting> bettingList = new System.Collections.Generic.List<ContestBetting>();
  public System.Collections.Generic.List<ContestTeamGroup> teamGroupList = new System.Collections.Generic.List<ContestTeamGroup>();
  #endregion

  #region Methods
  public      GC_Get_MainContestInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.hadsignup = reader.readInt();
    this.herocount = reader.readInt();
    this.teamNum = reader.readInt();
    this.buffId = reader.readInt();
    // clickWonderfulId is the only long field and is read with readLong between buffId and the
    // betting count.
    this.clickWonderfulId = reader.readLong();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestBetting bettingList_1 = new ContestBetting();
          bettingList_1.Read(reader);
          this.bettingList.Add(bettingList_1);
      }
    }
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          ContestTeamGroup teamGroupList_1 = new ContestTeamGroup();
          teamGroupList_1.Read(reader);
          this.teamGroupList.Add(teamGroupList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.hadsignup);
    writer.writeInt(this.herocount);
    writer.writeInt(this.teamNum);
    writer.writeInt(this.buffId);
    writer.writeLong(this.clickWonderfulId);
    int len = bettingList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      bettingList[i].Write(writer);
    }
    // len is reused for the second list. With 2 bets and 3 groups, the stream carries 2, two bets,
    // 3, three groups.
    len = teamGroupList.Count;
    writer.writeInt(len);
    for (int j = 0; j<len;j++) {
      teamGroupList[j].Write(writer);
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
