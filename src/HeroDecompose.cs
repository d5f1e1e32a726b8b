/// <summary>
/// A hero that was decomposed.
/// </summary>
public class HeroDecompose {
  public long key;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads key, then a short length and that many optional bytes only when the length is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    // A zero length goes out whenever optionalData is missing or its length differs from
    // optionalSize.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
