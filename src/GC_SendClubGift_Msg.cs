/// <summary>
/// Reply to sending a club red packet, with the sends made today.
/// </summary>
public class GC_SendClubGift_Msg {
  public int feedback;
  public int sendTimes;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // sendTimes is read as a plain int with no range check, so any value the sender wrote comes
    // through as it is.
    this.sendTimes = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.sendTimes);
    // A negative optionalSize can never equal an array length, so it always writes 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
