/*
 * Decodes an int, then a count and that many EliteWaveGiftInfo records, then a short size and that
 * many optional bytes, and writes them back in the same order. The nightmare gift message uses the
 * same EliteWaveGiftInfo layout.
 */
using System.Collections.Generic;

/// <summary>
/// Elite star gifts changed.
/// </summary>
public class GC_UpdateEliteWar_Gift_Info_Msg {
  public int feedback;
  public List<EliteWaveGiftInfo> eliteWaveGiftList = new List<EliteWaveGiftInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // The count is a full int; each pass of the loop builds a new record and lets it read its own
    // fields.
    int eliteWaveGiftListCount = reader.readInt();
    for (int i = 0; i < eliteWaveGiftListCount; i++) {
      EliteWaveGiftInfo item = new EliteWaveGiftInfo();
      item.Read(reader);
      this.eliteWaveGiftList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.eliteWaveGiftList.Count);
    for (int i = 0; i < this.eliteWaveGiftList.Count; i++) {
      this.eliteWaveGiftList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
