/*
 * Moves a list of HeroFragmentMsgBean entries between a MsgReader and a MsgWriter. Read and Write
 * walk the same layout: the feedback int, an entry count, the entries, then a short length and
 * optional bytes. Changing one method without the other breaks the pairing.
 */
using System.Collections.Generic;

/// <summary>
/// Hero fragments changed.
/// </summary>
public class GC_Update_HeroFragment_Info_Msg {
  public int feedback;
  public List<HeroFragmentMsgBean> updateHeroFragmentList = new List<HeroFragmentMsgBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int updateHeroFragmentListCount = reader.readInt();
    for (int i = 0; i < updateHeroFragmentListCount; i++) {
      HeroFragmentMsgBean item = new HeroFragmentMsgBean();
      item.Read(reader);
      // Entries are appended, so Read expects a fresh instance; a reused one keeps its old
      // entries.
      this.updateHeroFragmentList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.updateHeroFragmentList.Count);
    for (int i = 0; i < this.updateHeroFragmentList.Count; i++) {
      this.updateHeroFragmentList[i].Write(writer);
    }
    // Writes length 0 and no bytes unless optionalSize is nonzero and optionalData has exactly
    // that length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
