/// <summary>
/// A world-chat line, club line or red packet.
/// </summary>
public class WorldOut {
  public long uid;
  public string name;
  public int vip;
  public int image;
  public string content;
  public int msgtype;
  public long giftKey;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    // uid and giftKey are longs, name and content are UTF strings and the rest are ints; Read and
    // Write must keep this exact order.
    this.uid = reader.readLong();
    this.name = reader.readUTF();
    this.vip = reader.readInt();
    this.image = reader.readInt();
    this.content = reader.readUTF();
    this.msgtype = reader.readInt();
    // giftKey is part of every record, whatever msgtype holds.
    this.giftKey = reader.readLong();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.uid);
    writer.writeUTF(this.name);
    writer.writeInt(this.vip);
    writer.writeInt(this.image);
    writer.writeUTF(this.content);
    writer.writeInt(this.msgtype);
    writer.writeLong(this.giftKey);
    // The optional block is written only when optionalSize is nonzero and matches optionalData's
    // length. Otherwise a zero size is sent, for example when optionalSize is 2 and the array is
    // null.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
