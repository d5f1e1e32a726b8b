/// <summary>
/// The fights made on the furthest wave changed.
/// </summary>
public class GC_UpdateMaxWaveCount_Info_Msg {
  public int feedback;
  public int maxWaveId;
  public int fightNum;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // maxWaveId and then fightNum follow feedback as two ints, and Write emits them in the same
    // order.
    this.maxWaveId = reader.readInt();
    this.fightNum = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.maxWaveId);
    writer.writeInt(this.fightNum);
    // For instance, optionalSize 5 with a 5-byte array writes 5 and the bytes, while a 6-byte
    // array writes 0 and drops all of them.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
