/*
 * Serializes a list of HeroXYInfo entries: feedback first, then an int count and that many
 * entries, then a short length and optional bytes. Read and Write follow that order. Write takes
 * the count from the list itself, so it always matches the entries sent.
 */
using System.Collections.Generic;

/// <summary>
/// Heroes placed for a daily instance.
/// </summary>
public class GC_WarDaily_Show_Hero_Msg {
  public int feedback;
  public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int HeroXYInfoListCount = reader.readInt();
    for (int i = 0; i < HeroXYInfoListCount; i++) {
      HeroXYInfo item = new HeroXYInfo();
      item.Read(reader);
      // Appends, so read into a fresh instance to avoid mixing in old entries.
      this.HeroXYInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.HeroXYInfoList.Count);
    for (int i = 0; i < this.HeroXYInfoList.Count; i++) {
      this.HeroXYInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
