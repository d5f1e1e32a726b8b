/*
 * Holds a reply code, a counted list of ChargeStateInfo entries and an optional trailer. The wire
 * order is feedback, an int count, each entry through ChargeStateInfo's own Read or Write, then a
 * short size and its bytes. Write takes the count from the list, so the prefix always matches the
 * number of entries sent.
 */
using System.Collections.Generic;

/// <summary>
/// Status of the top-up orders asked about.
/// </summary>
public class GC_Check_Charge_Status_Msg {
  public int feedback;
  public List<ChargeStateInfo> chargeNoStateInfoList = new List<ChargeStateInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int chargeNoStateInfoListCount = reader.readInt();
    // A count of 3 reads three entries in turn, and a count of 0 or less reads none. Entries are
    // added to whatever the list already holds.
    for (int i = 0; i < chargeNoStateInfoListCount; i++) {
      ChargeStateInfo item = new ChargeStateInfo();
      item.Read(reader);
      this.chargeNoStateInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.chargeNoStateInfoList.Count);
    for (int i = 0; i < this.chargeNoStateInfoList.Count; i++) {
      this.chargeNoStateInfoList[i].Write(writer);
    }
    // The trailer rule is the same as elsewhere: 0 unless optionalData has exactly optionalSize
    // bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
