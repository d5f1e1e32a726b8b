/// <summary>
/// One top-up whose first purchase still pays double.
/// </summary>
public class GC_Update_Charge_First_Double_Msg {
  public int feedback;
  /// <summary>
  /// Allocated at construction, so Read can call its Read directly without a null check; setting it
  /// to null would make both Read and Write throw.
  /// </summary>
  public ChargeFirstDoubleInfo chargeFirstDouble = new ChargeFirstDoubleInfo();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // The nested record is read in place between feedback and the trailer size, and Write repeats
    // that order so the two stay in step.
    this.chargeFirstDouble.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.chargeFirstDouble.Write(writer);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
