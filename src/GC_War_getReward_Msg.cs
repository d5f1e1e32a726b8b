/// <summary>
/// Reply to taking a level's star reward.
/// </summary>
public class GC_War_getReward_Msg {
  public int feedback;
  public int LevelId;
  public int rewardId;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // LevelId and rewardId follow feedback in this fixed order, which Write repeats.
    this.LevelId = reader.readInt();
    this.rewardId = reader.readInt();
    this.optionalSize = reader.readShort();
    // A size that is not positive reads no bytes, leaving optionalData null on a fresh object.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.LevelId);
    writer.writeInt(this.rewardId);
    // Size 5 with a 5-byte array writes 5 and then the bytes; size 5 with a null array writes only
    // 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
