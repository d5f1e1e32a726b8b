/// <summary>
/// Stars of one level.
/// </summary>
public class WaveLevelInfo {
  public int levelId;
  public int levelStar;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// The wire order is levelId, levelStar, then a size short, followed by that many bytes when the
  /// size is positive.
  /// </summary>
  public void Read(MsgReader reader) {
    this.levelId = reader.readInt();
    this.levelStar = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.levelId);
    writer.writeInt(this.levelStar);
    // Any mismatch between optionalSize and optionalData, or a null array, is written as an empty
    // block with size zero.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
