/// <summary>
/// Reads and writes a reply of feedback and scoreId ints followed by an optional byte trailer,
/// keeping the same order in Read and Write.
/// </summary>
public class GC_Get_Score_Reward_Msg {
  #region Attributes
  public int feedback;
  public int scoreId;
  public short optionalSize;
  public byte[] optionalData;
  #endregion

  #region Methods
  public      GC_Get_Score_Reward_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.scoreId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.scoreId);
    // For example, optionalSize 4 with a 4-byte array writes 4 and then the bytes, while a null
    // array writes 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
  #endregion
}
