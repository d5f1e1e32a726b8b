/*
 * Carries a reply code, a counted list of LogInfoBean lines and an optional byte trailer. Read
 * takes an int count and builds that many entries, each filling itself from the reader. Write
 * sends the list Count, then each entry in list order, then the trailer under the same size rule.
 */
using System.Collections.Generic;

/// <summary>
/// The latest club log lines.
/// </summary>
public class GC_Load_Club_Log_Info_Msg {
  public int feedback;
  public List<LogInfoBean> logInfoList = new List<LogInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int logInfoListCount = reader.readInt();
    // A count of 0 or less adds nothing. Entries are appended without clearing the list.
    for (int i = 0; i < logInfoListCount; i++) {
      LogInfoBean item = new LogInfoBean();
      item.Read(reader);
      this.logInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.logInfoList.Count);
    for (int i = 0; i < this.logInfoList.Count; i++) {
      this.logInfoList[i].Write(writer);
    }
    // Writes 0 unless the array length equals optionalSize.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
