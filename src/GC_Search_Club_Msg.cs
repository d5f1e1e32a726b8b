/*
 * Encodes an int, a count-prefixed run of ClubInfoBean records and an optional byte trailer, in
 * that order for both Read and Write. Each record reads and writes itself, so this class only
 * supplies the count and the loop.
 */
using System.Collections.Generic;

/// <summary>
/// Clubs found by a search.
/// </summary>
public class GC_Search_Club_Msg {
  public int feedback;
  public List<ClubInfoBean> clubList = new List<ClubInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // A zero count leaves clubList empty, and a negative count does the same, since the loop never
    // runs.
    int clubListCount = reader.readInt();
    for (int i = 0; i < clubListCount; i++) {
      ClubInfoBean item = new ClubInfoBean();
      item.Read(reader);
      this.clubList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.clubList.Count);
    for (int i = 0; i < this.clubList.Count; i++) {
      this.clubList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
