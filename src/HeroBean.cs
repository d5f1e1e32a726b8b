/// <summary>
/// A hero of a PvP side.
/// </summary>
public class HeroBean {
  public int heroId;
  public int traitLv;
  public long fightCap;
  public long baseHp;
  public int skillNum;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads fields in exactly the order Write emits them; the trailing optional block is read only
  /// when its short length is positive, so for zero or negative lengths optionalData keeps its
  /// previous value.
  /// </summary>
  public void Read(MsgReader reader) {
    this.heroId = reader.readInt();
    this.traitLv = reader.readInt();
    this.fightCap = reader.readLong();
    this.baseHp = reader.readLong();
    this.skillNum = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.heroId);
    writer.writeInt(this.traitLv);
    writer.writeLong(this.fightCap);
    writer.writeLong(this.baseHp);
    writer.writeInt(this.skillNum);
    // Writes a zero length unless optionalSize is nonzero and matches optionalData's length, so
    // mismatched data is dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
