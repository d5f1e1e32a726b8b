/// <summary>
/// Reply to starting a war-highest battle: the wave started.
/// </summary>
public class GC_WarHighest_Start_Msg {
  public int feedback;
  /// <summary>
  /// Read right after feedback and written at the same spot.
  /// </summary>
  public int waveId;
  /// <summary>
  /// Length prefix for optionalData.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.waveId = reader.readInt();
    this.optionalSize = reader.readShort();
    // optionalData is filled only for a positive length.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.waveId);
    // optionalSize 4 with a 4-byte array writes 4 and the bytes; any mismatch writes just 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
