/// <summary>
/// The public info of the player's club.
/// </summary>
public class ClubPublicInfoBean {
  public int id;
  public string clubName;
  public int lv;
  public int clubExp;
  public string leadName;
  public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads the fields in the order Write writes them, with clubLimitJoinBean reading its own fields
  /// in the middle of the stream. A size of 0 or less leaves optionalData untouched.
  /// </summary>
  public void Read(MsgReader reader) {
    this.id = reader.readInt();
    this.clubName = reader.readUTF();
    this.lv = reader.readInt();
    this.clubExp = reader.readInt();
    this.leadName = reader.readUTF();
    this.clubLimitJoinBean.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.id);
    writer.writeUTF(this.clubName);
    writer.writeInt(this.lv);
    writer.writeInt(this.clubExp);
    writer.writeUTF(this.leadName);
    this.clubLimitJoinBean.Write(writer);
    // The size written must be followed by exactly that many bytes, so a missing or mismatched
    // array is sent as size 0 with no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
