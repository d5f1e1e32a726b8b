/// <summary>
/// Serializes a reply of a feedback code, one nested Pet object and an optional byte trailer, in
/// that order.
/// </summary>
public class GC_Get_PetList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public Pet pet = new Pet();
  #endregion

  #region Methods
  public      GC_Get_PetList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // pet is created by its field initializer and filled in place, so Read never replaces it.
    // Write calls pet.Write directly and needs it to be non-null.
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

  #endregion
}
