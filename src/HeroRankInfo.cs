/// <summary>
/// One row of the hero ranking.
/// </summary>
public class HeroRankInfo {
  public int rank;
  public long roleKey;
  public string name;
  public int vip;
  public int heroId;
  public int heroLv;
  public int traitLv;
  public long heroFightPower;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads rank, roleKey, name, vip, heroId, heroLv, traitLv and heroFightPower in the order Write
  /// emits them, then the optional block, whose bytes are read only for a positive length.
  /// </summary>
  public void Read(MsgReader reader) {
    this.rank = reader.readInt();
    this.roleKey = reader.readLong();
    // name uses readUTF, paired with writeUTF in Write.
    this.name = reader.readUTF();
    this.vip = reader.readInt();
    this.heroId = reader.readInt();
    this.heroLv = reader.readInt();
    this.traitLv = reader.readInt();
    this.heroFightPower = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.rank);
    writer.writeLong(this.roleKey);
    writer.writeUTF(this.name);
    writer.writeInt(this.vip);
    writer.writeInt(this.heroId);
    writer.writeInt(this.heroLv);
    writer.writeInt(this.traitLv);
    writer.writeLong(this.heroFightPower);
    // The optional bytes go out only when optionalSize is nonzero and equals optionalData.Length;
    // any mismatch writes a zero length and no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
