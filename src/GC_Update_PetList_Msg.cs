/// <summary>
/// Pets changed: the pet with the souls in its slots, as GC_Get_PetList sends it.
/// </summary>
public class GC_Update_PetList_Msg {
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public Pet pet = new Pet();

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.pet.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.pet.Write(writer);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
