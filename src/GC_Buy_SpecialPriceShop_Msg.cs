/// <summary>
/// Reply to buying a special-price item.
/// </summary>
public class GC_Buy_SpecialPriceShop_Msg {
  public int feedback;
  public int shopType;
  /// <summary>
  /// Allocated by the initializer, so Read fills this instance in place rather than replacing it.
  /// </summary>
  public SpecialPriceShopInfo specialPriceShopInfo = new SpecialPriceShopInfo();
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Order is feedback, shopType, the nested shop info, then the trailer, and Write follows the
  /// same order. The nested Read must consume exactly what its Write produced.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.shopType = reader.readInt();
    this.specialPriceShopInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.shopType);
    this.specialPriceShopInfo.Write(writer);
    // A nonzero size and an array of exactly that length are both needed for the trailer to be
    // sent.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
