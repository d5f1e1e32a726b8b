/// <summary>
/// The player's club: its public info, the player's own info and the notice.
/// </summary>
public class GC_Load_Club_Info_Msg {
  public int feedback;
  /// <summary>
  /// The three nested objects are created by initializers, so Read fills them in place and Write
  /// can call them directly.
  /// </summary>
  public ClubPublicInfoBean clubInfo = new ClubPublicInfoBean();
  public MyInfoBean myInfo = new MyInfoBean();
  public NoticeInfoBean noticeInfo = new NoticeInfoBean();
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads feedback, then clubInfo, myInfo and noticeInfo in that order, each consuming its own
  /// fields, then the trailer. Write uses the same order.
  /// </summary>
  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.clubInfo.Read(reader);
    this.myInfo.Read(reader);
    this.noticeInfo.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.clubInfo.Write(writer);
    this.myInfo.Write(writer);
    this.noticeInfo.Write(writer);
    // A trailer is sent only when optionalData has exactly optionalSize bytes; otherwise 0 is
    // written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
