/// <summary>
/// A name proposed for a new club.
/// </summary>
public class GC_ReFresh_Club_Name_Msg {
  public int feedback;
  public string clubName;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // clubName sits between feedback and the optional block and is read in the reader's UTF string
    // format, which Write matches with writeUTF.
    this.clubName = reader.readUTF();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeUTF(this.clubName);
    // A mismatch between the size and the array writes only 0, after clubName has already been
    // written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
