/*
 * Carries an int, then a list of RoleHeroBean items that each decode themselves through their own
 * Read, then an optional byte trailer whose size is a short. Write emits the list count from
 * roleHeroList.Count, so the count and the items always agree on output.
 */
using System.Collections.Generic;

/// <summary>
/// The role's PvE heroes.
/// </summary>
public class GC_Role_PveHero_Msg {
  public int feedback;
  public List<RoleHeroBean> roleHeroList = new List<RoleHeroBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // Items are appended, so reading twice into one instance doubles the list.
    int roleHeroListCount = reader.readInt();
    for (int i = 0; i < roleHeroListCount; i++) {
      RoleHeroBean item = new RoleHeroBean();
      item.Read(reader);
      this.roleHeroList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.roleHeroList.Count);
    for (int i = 0; i < this.roleHeroList.Count; i++) {
      this.roleHeroList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
