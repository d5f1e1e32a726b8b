/// <summary>
/// One harem companion and its favour.
/// </summary>
public class Harem {
  public int haremId;
  public int favor;
  public int haremStatu;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.haremId = reader.readInt();
    this.favor = reader.readInt();
    // Fields come off the wire as haremId, favor, haremStatu, then the trailer; Write uses the
    // same order.
    this.haremStatu = reader.readInt();
    this.optionalSize = reader.readShort();
    // Only a positive size reads bytes.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.haremId);
    writer.writeInt(this.favor);
    writer.writeInt(this.haremStatu);
    // A size that disagrees with the array length writes a zero short and drops the bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
