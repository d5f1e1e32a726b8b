/// <summary>
/// One grab of a red packet: who grabbed it, what it gave and when.
/// </summary>
public class ChargeFeeRewardBean {
  public long uid;
  public string roleName;
  public int headIcon;
  public int vipLv;
  public int itemType;
  public int itemId;
  public int itemNum;
  public long robTime;
  public int robBest;
  public int clickBest;
  /// <summary>
  /// Number of optional bytes carried on the wire; Read uses it as the count of trailing bytes to
  /// take.
  /// </summary>
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.uid = reader.readLong();
    this.roleName = reader.readUTF();
    this.headIcon = reader.readInt();
    this.vipLv = reader.readInt();
    this.itemType = reader.readInt();
    this.itemId = reader.readInt();
    this.itemNum = reader.readInt();
    this.robTime = reader.readLong();
    this.robBest = reader.readInt();
    this.clickBest = reader.readInt();
    this.optionalSize = reader.readShort();
    // A zero or negative size reads no bytes and leaves optionalData as it was.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  /// <summary>
  /// Writes the fields in the same order Read consumes them, so the two methods must change
  /// together.
  /// </summary>
  public void Write(MsgWriter writer) {
    writer.writeLong(this.uid);
    writer.writeUTF(this.roleName);
    writer.writeInt(this.headIcon);
    writer.writeInt(this.vipLv);
    writer.writeInt(this.itemType);
    writer.writeInt(this.itemId);
    writer.writeInt(this.itemNum);
    writer.writeLong(this.robTime);
    writer.writeInt(this.robBest);
    writer.writeInt(this.clickBest);
    // The optional block is written only when size and array agree. With optionalSize 3 and a
    // 2-byte array, a lone 0 is written and the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
