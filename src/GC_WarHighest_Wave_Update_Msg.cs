/*
 * Serializes a list of WarhighestWaveBean entries with no level id: feedback, an int count, the
 * entries, then a short length and optional bytes. Read builds a new bean for each entry and
 * appends it. Write emits the list's Count first, so the reader knows how many entries follow.
 */
using System.Collections.Generic;

/// <summary>
/// War-highest waves changed.
/// </summary>
public class GC_WarHighest_Wave_Update_Msg {
  public int feedback;
  public List<WarhighestWaveBean> warhighestWave = new List<WarhighestWaveBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int warhighestWaveCount = reader.readInt();
    for (int i = 0; i < warhighestWaveCount; i++) {
      WarhighestWaveBean item = new WarhighestWaveBean();
      item.Read(reader);
      this.warhighestWave.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.warhighestWave.Count);
    for (int i = 0; i < this.warhighestWave.Count; i++) {
      this.warhighestWave[i].Write(writer);
    }
    // Mismatched optional data is sent as length 0.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
