/// <summary>
/// World-boss battle result: gold and damage.
/// </summary>
public class GC_Boss_battle_reward_Msg {
  public int feedback;
  public int gold;
  public int hurt;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads three ints in the order feedback, gold, hurt, then the size-prefixed trailer. Write
  /// emits the same order, so swapping any two fields breaks the other side.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.gold = reader.readInt();
    this.hurt = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.gold);
    writer.writeInt(this.hurt);
    // The trailer goes out only when optionalData has exactly optionalSize bytes. For example,
    // size 2 with a 2-byte array writes 2 and then both bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
