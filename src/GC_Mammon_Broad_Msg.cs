/*
 * Decodes and encodes a feedback int, a list of Rolemammon entries and an optional byte block. The
 * list goes on the wire as an int count followed by each entry's own Read/Write encoding, so the
 * count and the entries must stay next to each other.
 */
using System.Collections.Generic;

/// <summary>
/// The latest god-of-wealth bets.
/// </summary>
public class GC_Mammon_Broad_Msg {
  public int feedback;
  public List<Rolemammon> mammonList = new List<Rolemammon>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // A count of zero or less skips the loop and leaves the list as it was.
    int mammonListCount = reader.readInt();
    for (int i = 0; i < mammonListCount; i++) {
      Rolemammon item = new Rolemammon();
      item.Read(reader);
      this.mammonList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.mammonList.Count);
    for (int i = 0; i < this.mammonList.Count; i++) {
      this.mammonList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
