/// <summary>
/// One star gift bag: its item, and whether it can be taken yet (0), is to be taken (1) or was taken (2).
/// </summary>
public class StarGiftBagBean {
  public int itemId;
  public int state;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.itemId = reader.readInt();
    this.state = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.itemId);
    writer.writeInt(this.state);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
