/// <summary>
/// The first player to clear a wave.
/// </summary>
public class WarFirstKillInfo {
  public int waveId;
  /// <summary>
  /// Read and written as UTF right after waveId.
  /// </summary>
  public string roleName;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.waveId = reader.readInt();
    this.roleName = reader.readUTF();
    this.optionalSize = reader.readShort();
    // Sizes of 0 or below read nothing, so optionalData keeps any earlier value.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.waveId);
    writer.writeUTF(this.roleName);
    // Writes 0 and no bytes unless the size is non-zero and equals a non-null array's length, so
    // the Read method above can always parse what this emits.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
