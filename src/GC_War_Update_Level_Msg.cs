/// <summary>
/// The stars of one level changed.
/// </summary>
public class GC_War_Update_Level_Msg {
  public int feedback;
  public WaveLevelInfo WaveInfo = new WaveLevelInfo();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Read is called on the WaveInfo created with the object, so it is never null here, and its
    // bytes sit between feedback and the trailer.
    this.WaveInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.WaveInfo.Write(writer);
    // Writes only the zero short when the trailer is absent or its length disagrees with
    // optionalSize.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
