/// <summary>
/// Reply to worshipping in the arena, with the gold gained.
/// </summary>
public class GC_Arena_Worship_Msg {
  public int feedback;
  public int gold;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    // Reads feedback and gold, then the optional tail, in the order Write emits them.
    this.feedback = reader.readInt();
    this.gold = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.gold);
    // Only a size equal to the data's length is written with its bytes; otherwise 0 is written and
    // the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
