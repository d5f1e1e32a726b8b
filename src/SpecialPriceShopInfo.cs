/// <summary>
/// Stock of one special-price shop item.
/// </summary>
public class SpecialPriceShopInfo {
  public int shopId;
  public int count;
  public int isBuy;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// The field order must match Write; optional bytes are read only for a positive optionalSize,
  /// otherwise optionalData keeps its previous value.
  /// </summary>
  public void Read(MsgReader reader) {
    this.shopId = reader.readInt();
    this.count = reader.readInt();
    this.isBuy = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.shopId);
    writer.writeInt(this.count);
    writer.writeInt(this.isBuy);
    // Sends size 0 whenever the size is zero, data is null, or lengths differ; size 2 with a
    // 2-byte array sends both bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
