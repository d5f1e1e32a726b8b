/// <summary>
/// Result of feeding the pet: wish values, crit and power.
/// </summary>
public class GC_Pet_Up_Msg {
  public int feedback;
  public int type;
  public int wishNum;
  public int nowWishNum;
  public int crit;
  /// <summary>
  /// fight is an eight-byte long read after four other ints, and it is the last fixed field before
  /// the optional block.
  /// </summary>
  public long fight;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads five ints and then the long in a fixed order. The fields carry no tags, so Write must
  /// keep the same order, or each value lands in the wrong field.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.type = reader.readInt();
    this.wishNum = reader.readInt();
    this.nowWishNum = reader.readInt();
    this.crit = reader.readInt();
    this.fight = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.type);
    writer.writeInt(this.wishNum);
    writer.writeInt(this.nowWishNum);
    writer.writeInt(this.crit);
    writer.writeLong(this.fight);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
