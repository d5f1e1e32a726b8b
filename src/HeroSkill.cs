/// <summary>
/// A skill of a hero.
/// </summary>
public class HeroSkill {
  /// <summary>
  /// An int here, unlike the long key used by the other hero messages.
  /// </summary>
  public int key;
  public int skillId;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads key and skillId, then optional bytes only for a positive length.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readInt();
    this.skillId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.key);
    writer.writeInt(this.skillId);
    // Mismatched size and data fall back to a zero length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
