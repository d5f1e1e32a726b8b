/// <summary>
/// One row of the tower-climb ranking.
/// </summary>
public class ClimbRole {
  public long rolekey;
  public string nickname;
  public int lv;
  public int vip;
  public int headpic;
  public int star;
  public int ranking;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads rolekey, nickname, level, vip, head picture, star and ranking in the same order Write
  /// sends them.
  /// </summary>
  public void Read(MsgReader reader) {
    this.rolekey = reader.readLong();
    this.nickname = reader.readUTF();
    this.lv = reader.readInt();
    this.vip = reader.readInt();
    this.headpic = reader.readInt();
    this.star = reader.readInt();
    this.ranking = reader.readInt();
    // The optional size comes last; bytes are read only when it is positive, so a zero or negative
    // value leaves optionalData unchanged.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.rolekey);
    writer.writeUTF(this.nickname);
    writer.writeInt(this.lv);
    writer.writeInt(this.vip);
    writer.writeInt(this.headpic);
    writer.writeInt(this.star);
    writer.writeInt(this.ranking);
    // A null array or a size that disagrees with the array length is sent as an empty block. For
    // example, optionalSize 5 with a 5-byte array sends both, while a 4-byte array sends only 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
