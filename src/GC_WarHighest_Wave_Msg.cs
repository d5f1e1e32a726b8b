/*
 * Moves one levelId and its list of WarhighestWaveBean entries between a MsgReader and a
 * MsgWriter. Both methods follow feedback, levelId, an int count with the entries, then a short
 * length and optional bytes. Write sends the list's own Count, so a receiver reading this layout
 * gets exactly the entries present.
 */
using System.Collections.Generic;

/// <summary>
/// The waves of one war-highest level.
/// </summary>
public class GC_WarHighest_Wave_Msg {
  public int feedback;
  public int levelId;
  public List<WarhighestWaveBean> warhighestWaveList = new List<WarhighestWaveBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Read before the wave count, matching Write's order.
    this.levelId = reader.readInt();
    int warhighestWaveListCount = reader.readInt();
    for (int i = 0; i < warhighestWaveListCount; i++) {
      WarhighestWaveBean item = new WarhighestWaveBean();
      item.Read(reader);
      // Appended to whatever the list already holds.
      this.warhighestWaveList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.levelId);
    writer.writeInt(this.warhighestWaveList.Count);
    for (int i = 0; i < this.warhighestWaveList.Count; i++) {
      this.warhighestWaveList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
