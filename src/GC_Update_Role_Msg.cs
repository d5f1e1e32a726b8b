/// <summary>
/// The role info changed.
/// </summary>
public class GC_Update_Role_Msg {
  public int feedback;
  /// <summary>
  /// Created with the object; Read calls its Read in place rather than creating a new bean.
  /// </summary>
  public RoleInfoBean roleInfoBean = new RoleInfoBean();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.roleInfoBean.Read(reader);
    // Read after the bean; the bytes are taken only for a positive value.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.roleInfoBean.Write(writer);
    // A mismatched optional block goes out as a bare zero length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
