/// <summary>
/// Serializes a reply of a feedback code, one nested Harem object and an optional byte trailer, in
/// that order on both sides.
/// </summary>
public class GC_Harem_Award_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public Harem harems = new Harem();
  #endregion

  #region Methods
  public      GC_Harem_Award_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // harems starts as a new Harem from its initializer and is filled in place by its own Read.
    this.harems.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.harems.Write(writer);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }

  #endregion
}
