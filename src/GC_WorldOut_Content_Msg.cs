/*
 * Decodes and encodes the world-chat reply in this order: feedback, freeTime, a count-prefixed
 * list of WorldOut lines, and an optional byte trailer. Each line is handled by its own Read and
 * Write.
 */
using System.Collections.Generic;

/// <summary>
/// World-chat lines and the free sends left.
/// </summary>
public class GC_WorldOut_Content_Msg {
  public int feedback;
  public int freeTime;
  public List<WorldOut> worldOutList = new List<WorldOut>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.freeTime = reader.readInt();
    // Lines are appended to worldOutList, so use a fresh message for each decode; a count of zero
    // or less adds none.
    int worldOutListCount = reader.readInt();
    for (int i = 0; i < worldOutListCount; i++) {
      WorldOut item = new WorldOut();
      item.Read(reader);
      this.worldOutList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.freeTime);
    writer.writeInt(this.worldOutList.Count);
    for (int i = 0; i < this.worldOutList.Count; i++) {
      this.worldOutList[i].Write(writer);
    }
    // Falls back to a zero short when the trailer is missing or its size is wrong.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
