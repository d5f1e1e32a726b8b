/*
 * Shares its layout with the elite gift message: an int, a count of EliteWaveGiftInfo records, the
 * records, then an optional trailer sized by a short, with only the list name differing. Read and
 * Write follow the same field order.
 */
using System.Collections.Generic;

/// <summary>
/// Nightmare star gifts changed.
/// </summary>
public class GC_UpdateHardWave_Gift_Info_Msg {
  public int feedback;
  public List<EliteWaveGiftInfo> hardWaveGiftList = new List<EliteWaveGiftInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // A count of 0 or less leaves hardWaveGiftList empty, and Read moves straight on to the
    // trailer size.
    int hardWaveGiftListCount = reader.readInt();
    for (int i = 0; i < hardWaveGiftListCount; i++) {
      EliteWaveGiftInfo item = new EliteWaveGiftInfo();
      item.Read(reader);
      this.hardWaveGiftList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.hardWaveGiftList.Count);
    for (int i = 0; i < this.hardWaveGiftList.Count; i++) {
      this.hardWaveGiftList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
