/*
 * Holds a member's hero entry for the club battle and moves it to and from the message stream.
 * Read and Write handle the same fields in the same order, so changing one side means changing the
 * other. The equipment list travels as an int count followed by its items, and an optional byte
 * block comes last.
 */
using System.Collections.Generic;

/// <summary>
/// A member's hero lent to the club battle, and where it stands.
/// </summary>
public class ClubHeroHelpInfo {
  public long rolekey;
  public string roleName;
  public int castleId;
  public HeroAttributeBean heroDetailed = new HeroAttributeBean();
  public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
  public int insprieCount;
  public int isComplete;
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.rolekey = reader.readLong();
    this.roleName = reader.readUTF();
    this.castleId = reader.readInt();
    this.heroDetailed.Read(reader);
    // Items are added to the existing list, which Read does not clear first.
    int heroEquipInfoListCount = reader.readInt();
    for (int i = 0; i < heroEquipInfoListCount; i++) {
      HeroEquipInfo item = new HeroEquipInfo();
      item.Read(reader);
      this.heroEquipInfoList.Add(item);
    }
    this.insprieCount = reader.readInt();
    this.isComplete = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.rolekey);
    writer.writeUTF(this.roleName);
    writer.writeInt(this.castleId);
    this.heroDetailed.Write(writer);
    writer.writeInt(this.heroEquipInfoList.Count);
    for (int i = 0; i < this.heroEquipInfoList.Count; i++) {
      this.heroEquipInfoList[i].Write(writer);
    }
    writer.writeInt(this.insprieCount);
    writer.writeInt(this.isComplete);
    // Optional bytes go out only when optionalSize is non-zero and matches the array length. For a
    // size of 4 with a 3-byte array, only a zero size is written and the bytes are dropped.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
