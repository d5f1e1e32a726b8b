/// <summary>
/// Reply to reading a mail.
/// </summary>
public class GC_Read_Email_Msg {
  public int feedback;
  public long key;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // key is read as an eight-byte long right after feedback, so Write must call writeLong at the
    // same point.
    this.key = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeLong(this.key);
    // The size short is written as 0 when the array is missing or has a different length, and then
    // no bytes follow.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
