/// <summary>
/// The player's own rank and value in a ranking.
/// </summary>
public class GC_Self_Rank_Msg {
  public int feedback;
  public int rank;
  public int rankValue;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Three ints arrive in a row: feedback, rank, rankValue. Swapping any two in Write would make
    // Read assign values to the wrong fields without raising any error.
    this.rank = reader.readInt();
    this.rankValue = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.rank);
    writer.writeInt(this.rankValue);
    // An optionalSize of 0 always sends 0 here, even when optionalData holds bytes, so data
    // without a matching size is discarded.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
