/*
 * Frames a list of HeroFateMsgBean records between an int and an optional byte trailer. Read takes
 * an int count and builds that many records, each reading itself; Write sends the live list count,
 * every record, then either the trailer or a bare zero size.
 */
using System.Collections.Generic;

/// <summary>
/// Hero fates triggered.
/// </summary>
public class GC_Update_HeroFate_Info_Msg {
  public int feedback;
  public List<HeroFateMsgBean> updateHeroFateList = new List<HeroFateMsgBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int updateHeroFateListCount = reader.readInt();
    for (int i = 0; i < updateHeroFateListCount; i++) {
      HeroFateMsgBean item = new HeroFateMsgBean();
      item.Read(reader);
      this.updateHeroFateList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.updateHeroFateList.Count);
    for (int i = 0; i < this.updateHeroFateList.Count; i++) {
      this.updateHeroFateList[i].Write(writer);
    }
    // A null optionalData with a nonzero size still writes only 0, so no null array reaches
    // writeBytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
