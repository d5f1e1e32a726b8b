/// <summary>
/// Reply to buying the growth fund, with how many have bought it.
/// </summary>
public class GC_Active_LevelUpFund_Msg {
  public int feedback;
  public int isActive;
  public long activeCount;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads feedback, isActive and activeCount as a long, in the order Write emits them, then the
  /// optional tail.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.isActive = reader.readInt();
    this.activeCount = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.isActive);
    writer.writeLong(this.activeCount);
    // The tail goes out only if optionalData exists and its length equals a nonzero optionalSize;
    // otherwise a zero size alone is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
