/// <summary>
/// One row of the club-battle ranking: a club, the level of castles it fights and how many of their lords it has
/// taken.
/// </summary>
public class ClubBattleRankInfo {
  public short rank;
  public string clubName;
  public int level;
  public int passNum;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.rank = reader.readShort();
    this.clubName = reader.readUTF();
    this.level = reader.readInt();
    this.passNum = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeShort(this.rank);
    writer.writeUTF(this.clubName);
    writer.writeInt(this.level);
    writer.writeInt(this.passNum);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
