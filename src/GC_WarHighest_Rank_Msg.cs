/*
 * Reads and writes the player's rank and a list of WarhighestRankBean entries. The layout is
 * feedback, rank, an int count with its entries, then a short length and optional bytes. Write
 * takes the count from the list, so the count and the entries sent always agree.
 */
using System.Collections.Generic;

/// <summary>
/// The war-highest ranking and the player's rank.
/// </summary>
public class GC_WarHighest_Rank_Msg {
  public int feedback;
  public int rank;
  public List<WarhighestRankBean> warhighestRank = new List<WarhighestRankBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.rank = reader.readInt();
    int warhighestRankCount = reader.readInt();
    for (int i = 0; i < warhighestRankCount; i++) {
      WarhighestRankBean item = new WarhighestRankBean();
      item.Read(reader);
      // Appends, so Read expects an empty list.
      this.warhighestRank.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.rank);
    writer.writeInt(this.warhighestRank.Count);
    for (int i = 0; i < this.warhighestRank.Count; i++) {
      this.warhighestRank[i].Write(writer);
    }
    // Optional data goes out only when optionalSize and the array's length match.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
