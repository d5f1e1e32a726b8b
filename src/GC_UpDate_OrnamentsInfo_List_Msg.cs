/*
 * Reads and writes an int, statusType, a count-prefixed list of OrnamentsInfo records and an
 * optional short-sized byte trailer. Write takes the count from the list itself, so it cannot
 * disagree with the items that follow.
 */
using System.Collections.Generic;

/// <summary>
/// Ornaments removed, added or changed.
/// </summary>
public class GC_UpDate_OrnamentsInfo_List_Msg {
  public int feedback;
  public int statusType;
  public List<OrnamentsInfo> updateOrnamentsList = new List<OrnamentsInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // statusType sits between feedback and the list count; moving it in either method shifts every
    // later field.
    this.statusType = reader.readInt();
    int updateOrnamentsListCount = reader.readInt();
    // Items land in the list in the order they arrive.
    for (int i = 0; i < updateOrnamentsListCount; i++) {
      OrnamentsInfo item = new OrnamentsInfo();
      item.Read(reader);
      this.updateOrnamentsList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.statusType);
    writer.writeInt(this.updateOrnamentsList.Count);
    for (int i = 0; i < this.updateOrnamentsList.Count; i++) {
      this.updateOrnamentsList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
