/// <summary>
/// Reply to buying a shop item, with its new state.
/// </summary>
public class GC_Buy_Mall_Msg {
  public int feedback;
  /// <summary>
  /// Created up front, so Read can fill it in place and Write can serialize it without a null
  /// check.
  /// </summary>
  public MallInfo mallInfo = new MallInfo();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // The nested item is read between feedback and the trailer length, the same slot that Write
    // uses.
    this.mallInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.mallInfo.Write(writer);
    // Only a nonzero size matched by an array of that exact length is sent.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
