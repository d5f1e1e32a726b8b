/*
 * Carries a reply code, a long heroKey, a counted list of HeroSkill entries and an optional
 * trailer. Read and Write use one order: int, long, int count, each HeroSkill through its own Read
 * or Write, short size, then bytes. heroKey must stay before the count, because both sides read
 * position by position.
 */
using System.Collections.Generic;

/// <summary>
/// The skills of one hero.
/// </summary>
public class GC_HeroSkill_Show_Msg {
  public int feedback;
  public long heroKey;
  public List<HeroSkill> heroSkillList = new List<HeroSkill>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.heroKey = reader.readLong();
    int heroSkillListCount = reader.readInt();
    // A count of 2 reads two HeroSkill values. The list is appended to, not reset.
    for (int i = 0; i < heroSkillListCount; i++) {
      HeroSkill item = new HeroSkill();
      item.Read(reader);
      this.heroSkillList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeLong(this.heroKey);
    writer.writeInt(this.heroSkillList.Count);
    for (int i = 0; i < this.heroSkillList.Count; i++) {
      this.heroSkillList[i].Write(writer);
    }
    // The trailer is sent only when its size matches the array length.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
