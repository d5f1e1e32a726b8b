/*
 * Reads and writes a feedback int, a counted list of OffOnBean entries and an optional byte block.
 * Each OffOnBean reads and writes its own fields, and this class only frames them with the count
 * and the trailing block.
 */
using System.Collections.Generic;

/// <summary>
/// The function switches.
/// </summary>
public class GC_Offon_Msg {
  public int feedback;
  public List<OffOnBean> offOnDataList = new List<OffOnBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int offOnDataListCount = reader.readInt();
    // With a count of 3, the loop makes three OffOnBean objects and appends them in stream order.
    for (int i = 0; i < offOnDataListCount; i++) {
      OffOnBean item = new OffOnBean();
      item.Read(reader);
      this.offOnDataList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.offOnDataList.Count);
    for (int i = 0; i < this.offOnDataList.Count; i++) {
      this.offOnDataList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
