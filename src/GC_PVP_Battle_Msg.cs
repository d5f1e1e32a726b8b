/*
 * Decodes and encodes one PvP battle reply. After feedback and iswin, two sides follow in the same
 * layout: a UTF name, level and image ints, a RolePet and a counted HeroBean list. The player's
 * side comes first and the enemy's side second. A counted list of PVPBattleInfo entries and the
 * optional byte block come last. Write repeats this order field for field, so the two side layouts
 * must stay identical in both methods.
 */
using System.Collections.Generic;

/// <summary>
/// A PvP battle: both sides and the rounds.
/// </summary>
public class GC_PVP_Battle_Msg {
  public int feedback;
  public int iswin;
  public string myName;
  public int myLv;
  public int myImage;
  /// <summary>
  /// Created with the message, so Read fills it in place and a new message can be written without
  /// assigning it first.
  /// </summary>
  public RolePet myGodBeast = new RolePet();
  public List<HeroBean> myHeroList = new List<HeroBean>();
  public string enemyName;
  public int enemyLv;
  public int enemyImage;
  public RolePet enemyGodBeast = new RolePet();
  public List<HeroBean> enemyHeroList = new List<HeroBean>();
  public List<PVPBattleInfo> battleInfoList = new List<PVPBattleInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.iswin = reader.readInt();
    // Strings use the reader's UTF format, and the name must be read before the level and image to
    // match Write.
    this.myName = reader.readUTF();
    this.myLv = reader.readInt();
    this.myImage = reader.readInt();
    this.myGodBeast.Read(reader);
    int myHeroListCount = reader.readInt();
    for (int i = 0; i < myHeroListCount; i++) {
      HeroBean item = new HeroBean();
      item.Read(reader);
      this.myHeroList.Add(item);
    }
    // The enemy side starts only after every hero on the player's side has been consumed.
    this.enemyName = reader.readUTF();
    this.enemyLv = reader.readInt();
    this.enemyImage = reader.readInt();
    this.enemyGodBeast.Read(reader);
    int enemyHeroListCount = reader.readInt();
    for (int i = 0; i < enemyHeroListCount; i++) {
      HeroBean item = new HeroBean();
      item.Read(reader);
      this.enemyHeroList.Add(item);
    }
    // This list comes last before the optional block, so it is read only after both sides.
    int battleInfoListCount = reader.readInt();
    for (int i = 0; i < battleInfoListCount; i++) {
      PVPBattleInfo item = new PVPBattleInfo();
      item.Read(reader);
      this.battleInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.iswin);
    writer.writeUTF(this.myName);
    writer.writeInt(this.myLv);
    writer.writeInt(this.myImage);
    this.myGodBeast.Write(writer);
    writer.writeInt(this.myHeroList.Count);
    for (int i = 0; i < this.myHeroList.Count; i++) {
      this.myHeroList[i].Write(writer);
    }
    writer.writeUTF(this.enemyName);
    writer.writeInt(this.enemyLv);
    writer.writeInt(this.enemyImage);
    this.enemyGodBeast.Write(writer);
    writer.writeInt(this.enemyHeroList.Count);
    for (int i = 0; i < this.enemyHeroList.Count; i++) {
      this.enemyHeroList[i].Write(writer);
    }
    writer.writeInt(this.battleInfoList.Count);
    for (int i = 0; i < this.battleInfoList.Count; i++) {
      this.battleInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
