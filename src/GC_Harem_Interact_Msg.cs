/// <summary>
/// Reads and writes a reply of a feedback code, one nested Harem object and an optional byte
/// trailer, with the same layout as the award reply.
/// </summary>
public class GC_Harem_Interact_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public Harem harems = new Harem();
  #endregion
  
  #region Methods
  public      GC_Harem_Interact_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.harems.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // Write calls harems.Write directly, so harems must not be set to null.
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
