/*
 * Carries a feedback int, a count-prefixed list of OpenFunctionBean records and an optional
 * trailing byte block, always read and written in the same fixed order. Read fills the fields from
 * a MsgReader and Write emits them to a MsgWriter, so a message written by Write reads back field
 * for field.
 */
using System.Collections.Generic;

/// <summary>
/// The functions opened to the player.
/// </summary>
public class GC_Load_OpenFunction_Msg {
  public int feedback;
  /// <summary>
  /// Read appends to this list and never clears it, so a new instance starts it empty.
  /// </summary>
  public List<OpenFunctionBean> openFunctionList = new List<OpenFunctionBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int openFunctionListCount = reader.readInt();
    for (int i = 0; i < openFunctionListCount; i++) {
      OpenFunctionBean item = new OpenFunctionBean();
      item.Read(reader);
      this.openFunctionList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.openFunctionList.Count);
    for (int i = 0; i < this.openFunctionList.Count; i++) {
      this.openFunctionList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
