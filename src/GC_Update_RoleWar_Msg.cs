/// <summary>
/// The role's war progress changed.
/// </summary>
public class GC_Update_RoleWar_Msg {
  public int feedback;
  /// <summary>
  /// Filled in place by Read after feedback; Write emits it in that same position.
  /// </summary>
  public RoleWarBean roleWarBean = new RoleWarBean();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.roleWarBean.Read(reader);
    // optionalData stays as it was when this length is not positive.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.roleWarBean.Write(writer);
    // For example, optionalSize 0 writes a zero short even when optionalData holds bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
