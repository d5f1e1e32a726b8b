/// <summary>
/// Buying state of one shop item.
/// </summary>
public class MallInfo {
  public int shopId;
  public int mallType;
  public int buyCount;
  public int incrementBuyCount;
  public int discount;
  public int isDiscount;
  public int isHotSale;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads seven ints in the order Write sends them, then a short length. The trailing bytes are
  /// read only when that length is positive, so Read and Write must change together.
  /// </summary>
  public void Read(MsgReader reader) {
    this.shopId = reader.readInt();
    this.mallType = reader.readInt();
    this.buyCount = reader.readInt();
    this.incrementBuyCount = reader.readInt();
    this.discount = reader.readInt();
    this.isDiscount = reader.readInt();
    this.isHotSale = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.shopId);
    writer.writeInt(this.mallType);
    writer.writeInt(this.buyCount);
    writer.writeInt(this.incrementBuyCount);
    writer.writeInt(this.discount);
    writer.writeInt(this.isDiscount);
    writer.writeInt(this.isHotSale);
    // optionalData is sent only when it is non-null and its length equals a nonzero optionalSize;
    // any other state sends a zero length, which Read takes as no trailing bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
