/*
 * Decodes and encodes the battle-start reply in this order: feedback, waveId, a 64-bit secrId, a
 * count-prefixed list of HeroHelpInfo items, and an optional byte trailer. Read and Write walk the
 * same order, so a change to one must be made in both.
 */
using System.Collections.Generic;

/// <summary>
/// Reply to starting a battle, with the heroes lent for it.
/// </summary>
public class GC_War_Start_Msg {
  public int feedback;
  public int waveId;
  public long secrId;
  public List<HeroHelpInfo> heroHelpInfoList = new List<HeroHelpInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.waveId = reader.readInt();
    // secrId is eight bytes wide, unlike the four-byte ints around it, and Write must use
    // writeLong to match.
    this.secrId = reader.readLong();
    // A zero or negative count adds no helpers; items are appended to whatever the list already
    // holds.
    int heroHelpInfoListCount = reader.readInt();
    for (int i = 0; i < heroHelpInfoListCount; i++) {
      HeroHelpInfo item = new HeroHelpInfo();
      item.Read(reader);
      this.heroHelpInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.waveId);
    writer.writeLong(this.secrId);
    writer.writeInt(this.heroHelpInfoList.Count);
    for (int i = 0; i < this.heroHelpInfoList.Count; i++) {
      this.heroHelpInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
