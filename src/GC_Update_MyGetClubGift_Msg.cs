/*
 * Reads and writes a list of MyGiftInfoBean entries, framed as feedback, an int count, the
 * entries, then a short length and optional bytes. Read and Write keep this order in step. The
 * count written is always the list's current Count, so the receiver reads exactly that many
 * entries.
 */
using System.Collections.Generic;

/// <summary>
/// Red packets grabbed changed.
/// </summary>
public class GC_Update_MyGetClubGift_Msg {
  public int feedback;
  public List<MyGiftInfoBean> clubGiftInfoList = new List<MyGiftInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int clubGiftInfoListCount = reader.readInt();
    for (int i = 0; i < clubGiftInfoListCount; i++) {
      MyGiftInfoBean item = new MyGiftInfoBean();
      item.Read(reader);
      // Appends, so a reused instance keeps its earlier entries.
      this.clubGiftInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.clubGiftInfoList.Count);
    for (int i = 0; i < this.clubGiftInfoList.Count; i++) {
      this.clubGiftInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
