/// <summary>
/// Key material for encoded bodies; the trailer carries the key data.
/// </summary>
public class GC_Key_Msg {
  public int feedback;
  /// <summary>
  /// b1, pq, e and d are each an 8-byte long, read and written in this order after feedback.
  /// </summary>
  public long b1;
  public long pq;
  public long e;
  public long d;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// After the four longs comes the short size. Bytes are read only for a positive size, and the
  /// order must match Write.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.b1 = reader.readLong();
    this.pq = reader.readLong();
    this.e = reader.readLong();
    this.d = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeLong(this.b1);
    writer.writeLong(this.pq);
    writer.writeLong(this.e);
    writer.writeLong(this.d);
    // The trailer is written only when optionalData has exactly optionalSize bytes; otherwise only
    // 0 is sent.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
