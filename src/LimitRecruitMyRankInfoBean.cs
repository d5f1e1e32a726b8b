/// <summary>
/// The player's own rank and score in the limited recruit.
/// </summary>
public class LimitRecruitMyRankInfoBean {
  public int rank;
  public int score;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads rank, then score, then a short length and that many optional bytes; a length of 0 or
  /// below leaves optionalData as it was.
  /// </summary>
  public void Read(MsgReader reader) {
    this.rank = reader.readInt();
    this.score = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.rank);
    writer.writeInt(this.score);
    // The optional block goes out only when optionalSize is nonzero and equals the array length;
    // otherwise a zero length is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
