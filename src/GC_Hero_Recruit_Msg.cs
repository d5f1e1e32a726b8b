/*
 * Carries a reply code, a counted list of RecruitHeroInfo entries and an optional byte trailer.
 * Read builds one new entry per count and fills it through the entry's own Read. Write sends the
 * list's Count and then each entry in list order. Both then handle the short-size trailer the same
 * way.
 */
using System.Collections.Generic;

/// <summary>
/// Heroes recruited.
/// </summary>
public class GC_Hero_Recruit_Msg {
  public int feedback;
  public List<RecruitHeroInfo> recruitHeroList = new List<RecruitHeroInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int recruitHeroListCount = reader.readInt();
    // With a count of 0 or less, no entries are read. Entries are appended to the existing list.
    for (int i = 0; i < recruitHeroListCount; i++) {
      RecruitHeroInfo item = new RecruitHeroInfo();
      item.Read(reader);
      this.recruitHeroList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.recruitHeroList.Count);
    for (int i = 0; i < this.recruitHeroList.Count; i++) {
      this.recruitHeroList[i].Write(writer);
    }
    // 0 is written unless optionalData has exactly optionalSize bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
