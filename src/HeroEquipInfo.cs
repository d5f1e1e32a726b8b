/// <summary>
/// An equipment (type 1) or ornament (type 2) worn by a hero.
/// </summary>
public class HeroEquipInfo {
  /// <summary>
  /// Written and read as a plain int; no value range is checked here.
  /// </summary>
  public int type;
  public int templateId;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Field order type, templateId, optional length, optional bytes must match Write, which uses the
  /// same order.
  /// </summary>
  public void Read(MsgReader reader) {
    this.type = reader.readInt();
    this.templateId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.type);
    writer.writeInt(this.templateId);
    // Only a nonzero optionalSize equal to optionalData.Length sends the bytes; otherwise a zero
    // length is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
