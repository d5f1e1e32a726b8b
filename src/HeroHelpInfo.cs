/// <summary>
/// A hero lent by another player for a battle.
/// </summary>
public class HeroHelpInfo {
  public long rolekey;
  /// <summary>
  /// Created with the object so Read can fill it in place; Read and Write delegate to it between
  /// rolekey and the optional block.
  /// </summary>
  public HeroAttributeBean heroDetailed = new HeroAttributeBean();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.rolekey = reader.readLong();
    this.heroDetailed.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.rolekey);
    this.heroDetailed.Write(writer);
    // A zero length is written unless optionalSize is nonzero and matches the byte array's length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
