/*
 * Decodes and encodes a reply code, a counted list of HeroRankInfo entries and an optional byte
 * trailer. Each entry reads and writes itself in list order, so the receiver's list order equals
 * the sender's. Write takes the count from rankInfoList, so the prefix always matches the entries
 * that follow.
 */
using System.Collections.Generic;

/// <summary>
/// The hero ranking.
/// </summary>
public class GC_HeroShow_Rank_Msg {
  public int feedback;
  public List<HeroRankInfo> rankInfoList = new List<HeroRankInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int rankInfoListCount = reader.readInt();
    // A count of 0 or less reads no entries. New entries are appended after any already present.
    for (int i = 0; i < rankInfoListCount; i++) {
      HeroRankInfo item = new HeroRankInfo();
      item.Read(reader);
      this.rankInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.rankInfoList.Count);
    for (int i = 0; i < this.rankInfoList.Count; i++) {
      this.rankInfoList[i].Write(writer);
    }
    // Writes 0 unless the size and the array length agree.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
