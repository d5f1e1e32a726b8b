/// <summary>
/// Reply to renaming the role, with the new name.
/// </summary>
public class GC_Rename_Msg {
  public int feedback;
  public string name;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // name comes right after feedback in UTF form and before the optional block, and Write keeps
    // it in the same place.
    this.name = reader.readUTF();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeUTF(this.name);
    // Size 3 and a 3-byte array write 3 and those bytes; a null array writes 0 after the name.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
