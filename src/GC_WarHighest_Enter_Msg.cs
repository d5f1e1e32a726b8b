/*
 * Carries totleScore, rank and a list of WarhighestBean entries between a MsgReader and a
 * MsgWriter. The order is feedback, totleScore, rank, an int count with its entries, then a short
 * length and optional bytes. Read and Write keep this order identical, so a field added to one
 * must be added to the other at the same spot.
 */
using System.Collections.Generic;

/// <summary>
/// The war-highest levels of the week, with the player's score and rank.
/// </summary>
public class GC_WarHighest_Enter_Msg {
  public int feedback;
  public int totleScore;
  public int rank;
  public List<WarhighestBean> warhighestList = new List<WarhighestBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.totleScore = reader.readInt();
    this.rank = reader.readInt();
    int warhighestListCount = reader.readInt();
    for (int i = 0; i < warhighestListCount; i++) {
      WarhighestBean item = new WarhighestBean();
      item.Read(reader);
      // Appended without clearing the list first.
      this.warhighestList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.totleScore);
    writer.writeInt(this.rank);
    writer.writeInt(this.warhighestList.Count);
    for (int i = 0; i < this.warhighestList.Count; i++) {
      this.warhighestList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
