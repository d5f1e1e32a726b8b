/// <summary>
/// A new best arena rank and its diamond award.
/// </summary>
public class GC_Arena_History_Msg {
  public int feedback;
  public int rank;
  public int upRank;
  public int diamond;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    // Reads feedback, rank, upRank and diamond in the order Write uses, then the optional tail.
    this.feedback = reader.readInt();
    this.rank = reader.readInt();
    this.upRank = reader.readInt();
    this.diamond = reader.readInt();
    this.optionalSize = reader.readShort();
    // A size of zero or less reads no bytes and leaves optionalData null.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.rank);
    writer.writeInt(this.upRank);
    writer.writeInt(this.diamond);
    // A tail that is zero, mismatched or has no data is written as size 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
