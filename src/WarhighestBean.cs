/// <summary>
/// One level of the war-highest mode this week.
/// </summary>
public class WarhighestBean {
  public int levelId;
  public int bossId;
  public int heroId;
  public int gameMode;
  public int isOpen;
  public int levelScore;
  /// <summary>
  /// Number of trailing bytes in optionalData. Read fetches bytes only when this is positive, so
  /// zero or a negative value leaves optionalData untouched.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.levelId = reader.readInt();
    this.bossId = reader.readInt();
    this.heroId = reader.readInt();
    this.gameMode = reader.readInt();
    this.isOpen = reader.readInt();
    this.levelScore = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.levelId);
    writer.writeInt(this.bossId);
    writer.writeInt(this.heroId);
    writer.writeInt(this.gameMode);
    writer.writeInt(this.isOpen);
    writer.writeInt(this.levelScore);
    // The optional block is written only when optionalSize is nonzero and matches the array
    // length. For example, optionalSize 4 with a 3-byte array writes a zero short and no bytes, so
    // the stream stays readable.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
