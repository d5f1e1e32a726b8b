/*
 * Carries a feedback int, a counted list of RedPointInfo entries and an optional byte block,
 * decoded by Read and encoded by Write in the same order. The list is framed by its int count, and
 * each RedPointInfo reads and writes its own fields.
 */
using System.Collections.Generic;

/// <summary>
/// The red points to show.
/// </summary>
public class GC_Red_Point_Msg {
  public int feedback;
  public List<RedPointInfo> redPointsList = new List<RedPointInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // With a count of 0, the loop is skipped and the list keeps whatever it held before.
    int redPointsListCount = reader.readInt();
    for (int i = 0; i < redPointsListCount; i++) {
      RedPointInfo item = new RedPointInfo();
      item.Read(reader);
      this.redPointsList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.redPointsList.Count);
    for (int i = 0; i < this.redPointsList.Count; i++) {
      this.redPointsList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
