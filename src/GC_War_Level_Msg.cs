/*
 * Decodes and encodes a reply holding a count-prefixed list of WaveLevelInfo entries, placed
 * between a leading feedback int and a trailing optional byte block; Write mirrors Read's field
 * order.
 */
using System.Collections.Generic;

/// <summary>
/// The stars of every level.
/// </summary>
public class GC_War_Level_Msg {
  public int feedback;
  public List<WaveLevelInfo> WaveInfoList = new List<WaveLevelInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Items are appended, so a reused instance keeps its old entries; a count of zero or less
    // yields an empty list.
    int WaveInfoListCount = reader.readInt();
    for (int i = 0; i < WaveInfoListCount; i++) {
      WaveLevelInfo item = new WaveLevelInfo();
      item.Read(reader);
      this.WaveInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.WaveInfoList.Count);
    for (int i = 0; i < this.WaveInfoList.Count; i++) {
      this.WaveInfoList[i].Write(writer);
    }
    // A size that does not match the data collapses to a zero short, and the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
