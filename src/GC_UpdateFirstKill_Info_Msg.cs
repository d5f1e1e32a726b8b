/*
 * Moves a list of WarFirstKillInfo records between an int and an optional byte trailer. Read
 * rebuilds each record from the stream in order; Write sends the current list count, then every
 * record, then either the trailer or a zero size.
 */
using System.Collections.Generic;

/// <summary>
/// First clears changed.
/// </summary>
public class GC_UpdateFirstKill_Info_Msg {
  public int feedback;
  public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Reading into an instance that already holds records appends to them rather than replacing
    // them.
    int warFirstKillInfoListCount = reader.readInt();
    for (int i = 0; i < warFirstKillInfoListCount; i++) {
      WarFirstKillInfo item = new WarFirstKillInfo();
      item.Read(reader);
      this.warFirstKillInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.warFirstKillInfoList.Count);
    for (int i = 0; i < this.warFirstKillInfoList.Count; i++) {
      this.warFirstKillInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
