/// <summary>
/// The role on entering the game: info, resources and war progress.
/// </summary>
public class GC_Loading_Role_Msg {
  public int feedback;
  /// <summary>
  /// The three nested beans are created with the message, so Read can fill them in place and a new
  /// message can be written without assigning them first.
  /// </summary>
  public RoleInfoBean roleInfoBean = new RoleInfoBean();
  public RoleResBean roleResBean = new RoleResBean();
  public RoleWarBean roleWarBean = new RoleWarBean();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.roleInfoBean.Read(reader);
    this.roleResBean.Read(reader);
    this.roleWarBean.Read(reader);
    // The size is a signed short; zero or a negative value leaves optionalData as it was, which is
    // null on a new message.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.roleInfoBean.Write(writer);
    this.roleResBean.Write(writer);
    this.roleWarBean.Write(writer);
    // Example: size 5 with a 5-byte array writes 5 and then the bytes; any mismatch writes only 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
