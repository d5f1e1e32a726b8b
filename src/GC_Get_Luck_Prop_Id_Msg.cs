/// <summary>
/// Carries feedback and luckyPropsId ints plus an optional byte trailer, in the same order on both
/// sides.
/// </summary>
public class GC_Get_Luck_Prop_Id_Msg {
  #region Attributes
  public int feedback;
  public int luckyPropsId;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_Luck_Prop_Id_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.luckyPropsId = reader.readInt();
    this.optionalSize = reader.readShort();
    // Only a positive size leads to a byte read; zero or a negative value leaves optionalData
    // untouched.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.luckyPropsId);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
