/// <summary>
/// Luck gained by one draw, and whether it was a critical.
/// </summary>
public class LotteryLuckInfo {
  public int luck;
  public int criticalStrike;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads in wire order: two ints, a short length, then that many bytes only if the length is
  /// positive; otherwise optionalData is left unchanged.
  /// </summary>
  public void Read(MsgReader reader) {
    this.luck = reader.readInt();
    this.criticalStrike = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.luck);
    writer.writeInt(this.criticalStrike);
    // Writes a zero length and no bytes unless optionalData is non-null and exactly optionalSize
    // long.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
