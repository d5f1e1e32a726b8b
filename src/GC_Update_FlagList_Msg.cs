/*
 * Holds an int, a list of Flag records with a leading int count, and an optional byte trailer
 * sized by a short. Read creates one Flag per count and lets it read itself; Write emits the
 * count, each Flag, then the trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Beast souls changed.
/// </summary>
public class GC_Update_FlagList_Msg {
  public int feedback;
  public List<Flag> flagList = new List<Flag>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // A count of zero leaves flagList as it was, and the next field read is the trailer size.
    int flagListCount = reader.readInt();
    for (int i = 0; i < flagListCount; i++) {
      Flag item = new Flag();
      item.Read(reader);
      this.flagList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.flagList.Count);
    for (int i = 0; i < this.flagList.Count; i++) {
      this.flagList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
