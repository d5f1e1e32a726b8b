/// <summary>
/// One row of the war-highest ranking.
/// </summary>
public class WarhighestRankBean {
  public int rank;
  public string roleName;
  public int roleLevel;
  public int roleVip;
  public int image;
  public int score;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.rank = reader.readInt();
    // roleName is a UTF string placed between ints, so Write must emit it with writeUTF at the
    // same position or every later field shifts.
    this.roleName = reader.readUTF();
    this.roleLevel = reader.readInt();
    this.roleVip = reader.readInt();
    this.image = reader.readInt();
    this.score = reader.readInt();
    this.optionalSize = reader.readShort();
    // A size of zero or less reads no bytes and leaves optionalData as it was.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.rank);
    writer.writeUTF(this.roleName);
    writer.writeInt(this.roleLevel);
    writer.writeInt(this.roleVip);
    writer.writeInt(this.image);
    writer.writeInt(this.score);
    // optionalData is sent only when optionalSize is nonzero and equals the array length.
    // Otherwise a zero size is written, so the receiver reads no extra bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
