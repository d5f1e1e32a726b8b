/// <summary>
/// A wave after its fights were reset.
/// </summary>
public class GC_Reset_WaveInfo_Msg {
  public int feedback;
  /// <summary>
  /// Created with the message, so Read fills it in place between feedback and the optional block,
  /// and a new message can be written without assigning it first.
  /// </summary>
  public WaveInfo WaveInfo = new WaveInfo();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.WaveInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.WaveInfo.Write(writer);
    // A mismatched size writes 0 after the wave data, so no trailing bytes follow.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
