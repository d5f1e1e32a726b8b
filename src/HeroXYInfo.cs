/// <summary>
/// A hero placed on a tower of the battle map.
/// </summary>
public class HeroXYInfo {
  public long key;
  public int coordId;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads key and coordId, then optional bytes only when the short length is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readLong();
    this.coordId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    writer.writeInt(this.coordId);
    // Writes a zero length whenever optionalSize is zero or disagrees with the data's length, so
    // the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
