/*
 * Carries the feedback and a count-prefixed list of ArenaEmbattleInfo entries, then the optional
 * byte tail; Read and Write keep the same order.
 */
using System.Collections.Generic;

/// <summary>
/// The player's arena formation.
/// </summary>
public class GC_Arena_Embattle_Hero_Msg {
  public int feedback;
  public List<ArenaEmbattleInfo> arenaEmbattleList = new List<ArenaEmbattleInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int arenaEmbattleListCount = reader.readInt();
    // Entries are appended to the list created with the message, so reading twice into one
    // instance doubles the list.
    for (int i = 0; i < arenaEmbattleListCount; i++) {
      ArenaEmbattleInfo item = new ArenaEmbattleInfo();
      item.Read(reader);
      this.arenaEmbattleList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.arenaEmbattleList.Count);
    for (int i = 0; i < this.arenaEmbattleList.Count; i++) {
      this.arenaEmbattleList[i].Write(writer);
    }
    // The tail is sent only when its size matches the data's length; otherwise it goes out as a
    // zero size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
