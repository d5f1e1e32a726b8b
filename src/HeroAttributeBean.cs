/*
 * Decodes and encodes one hero record. The fields are a long key, heroId, level, experience, step
 * and trait levels, a long fightPower, fourteen int combat stats, a count-prefixed skill list, a
 * string of finished fate ids, four equipment and ornament ids, and an optional byte trailer. Read
 * and Write visit the fields in exactly the same order and with the same widths, because the wire
 * carries no field names. Moving or retyping a field in only one method misaligns every field
 * after it.
 */
using System.Collections.Generic;

/// <summary>
/// A hero with its levels, skills and full stats.
/// </summary>
public class HeroAttributeBean {
  public long key;
  public int heroId;
  public int lv;
  public int exp;
  public int stepLv;
  public int traitLv;
  public long fightPower;
  public int hp;
  public int attack;
  public int armor;
  public int magicResistance;
  public int attackSpeed;
  public int hit;
  public int dodge;
  public int crit;
  public int critDamage;
  public int tenacity;
  public int block;
  public int storm;
  public int realDamage;
  public int realAvoid;
  public List<HeroSkill> heroSkillList = new List<HeroSkill>();
  public string finishFateIds;
  public int equipStrengId;
  public int equipSuccinctId;
  public int ornamentsStrengId;
  public int ornamentsRefineId;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    // key and fightPower are eight-byte longs; every other numeric field here is a four-byte int.
    this.key = reader.readLong();
    this.heroId = reader.readInt();
    this.lv = reader.readInt();
    this.exp = reader.readInt();
    this.stepLv = reader.readInt();
    this.traitLv = reader.readInt();
    this.fightPower = reader.readLong();
    this.hp = reader.readInt();
    this.attack = reader.readInt();
    this.armor = reader.readInt();
    this.magicResistance = reader.readInt();
    this.attackSpeed = reader.readInt();
    this.hit = reader.readInt();
    this.dodge = reader.readInt();
    this.crit = reader.readInt();
    this.critDamage = reader.readInt();
    this.tenacity = reader.readInt();
    this.block = reader.readInt();
    this.storm = reader.readInt();
    this.realDamage = reader.readInt();
    this.realAvoid = reader.readInt();
    // Skills are appended, so decode into a fresh bean; a count of zero or less leaves the list
    // empty.
    int heroSkillListCount = reader.readInt();
    for (int i = 0; i < heroSkillListCount; i++) {
      HeroSkill item = new HeroSkill();
      item.Read(reader);
      this.heroSkillList.Add(item);
    }
    // finishFateIds arrives as one string, placed between the skill list and the four equipment
    // ids.
    this.finishFateIds = reader.readUTF();
    this.equipStrengId = reader.readInt();
    this.equipSuccinctId = reader.readInt();
    this.ornamentsStrengId = reader.readInt();
    this.ornamentsRefineId = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    writer.writeInt(this.heroId);
    writer.writeInt(this.lv);
    writer.writeInt(this.exp);
    writer.writeInt(this.stepLv);
    writer.writeInt(this.traitLv);
    writer.writeLong(this.fightPower);
    writer.writeInt(this.hp);
    writer.writeInt(this.attack);
    writer.writeInt(this.armor);
    writer.writeInt(this.magicResistance);
    writer.writeInt(this.attackSpeed);
    writer.writeInt(this.hit);
    writer.writeInt(this.dodge);
    writer.writeInt(this.crit);
    writer.writeInt(this.critDamage);
    writer.writeInt(this.tenacity);
    writer.writeInt(this.block);
    writer.writeInt(this.storm);
    writer.writeInt(this.realDamage);
    writer.writeInt(this.realAvoid);
    // The count precedes the skills so Read knows how many HeroSkill items to decode; for example,
    // 3 is followed by three items.
    writer.writeInt(this.heroSkillList.Count);
    for (int i = 0; i < this.heroSkillList.Count; i++) {
      this.heroSkillList[i].Write(writer);
    }
    writer.writeUTF(this.finishFateIds);
    writer.writeInt(this.equipStrengId);
    writer.writeInt(this.equipSuccinctId);
    writer.writeInt(this.ornamentsStrengId);
    writer.writeInt(this.ornamentsRefineId);
    // The trailer is written only when optionalSize is nonzero and matches the array; otherwise a
    // zero short is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
