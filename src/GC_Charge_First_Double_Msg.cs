/*
 * Carries a reply code, a counted list of ChargeFirstDoubleInfo items and an optional byte
 * trailer. Read and Write use the same order: int feedback, int count, each item through its own
 * Read or Write, then a short size and its bytes. Each item type must read back exactly what it
 * writes, or every later field shifts.
 */
using System.Collections.Generic;

/// <summary>
/// The top-ups whose first purchase still pays double.
/// </summary>
public class GC_Charge_First_Double_Msg {
  public int feedback;
  public List<ChargeFirstDoubleInfo> chargeFirstDoubleList = new List<ChargeFirstDoubleInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // A count of 0 or below adds nothing. Items are appended, and Read does not clear the list
    // first.
    int chargeFirstDoubleListCount = reader.readInt();
    for (int i = 0; i < chargeFirstDoubleListCount; i++) {
      ChargeFirstDoubleInfo item = new ChargeFirstDoubleInfo();
      item.Read(reader);
      this.chargeFirstDoubleList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.chargeFirstDoubleList.Count);
    for (int i = 0; i < this.chargeFirstDoubleList.Count; i++) {
      this.chargeFirstDoubleList[i].Write(writer);
    }
    // The trailer is sent only when the size and the array length agree; otherwise only 0 is
    // written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
