/// <summary>
/// The player's war-highest score and rank changed.
/// </summary>
public class GC_WarHighest_Update_Msg {
  public int feedback;
  /// <summary>
  /// totleScore and rank are read and written in this order, after feedback.
  /// </summary>
  public int totleScore;
  public int rank;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.totleScore = reader.readInt();
    this.rank = reader.readInt();
    // The short length comes after rank; bytes follow only if it is positive.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.totleScore);
    writer.writeInt(this.rank);
    // A size that does not match a non-null array sends a zero length and no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
