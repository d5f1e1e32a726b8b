/*
 * Decodes and encodes a club red-packet reply: feedback, two count ints, three counted lists and
 * an optional trailer. Each list goes out as an int count followed by its items, and each item
 * uses its own Read or Write. The lists always come in the order ClubGiftInfoBean,
 * RoleGiftInfoBean, MyGiftInfoBean. Because fields are read by position, changing one list's
 * layout or the list order shifts everything after it.
 */
using System.Collections.Generic;

/// <summary>
/// Club red packets: the club's, those to grab, those grabbed, and the day's counts.
/// </summary>
public class GC_Load_Club_Gift_Info_Msg {
  public int feedback;
  /// <summary>
  /// sendTimes and getTimes are plain ints, read and written right after feedback and before any
  /// list.
  /// </summary>
  public int sendTimes;
  public int getTimes;
  public List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();
  public List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();
  public List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.sendTimes = reader.readInt();
    this.getTimes = reader.readInt();
    // Every list has its own count. For example, counts 2, 0 and 1 read two club items, no role
    // items, then one of the player's own.
    int clubGiftInfoListCount = reader.readInt();
    for (int i = 0; i < clubGiftInfoListCount; i++) {
      ClubGiftInfoBean item = new ClubGiftInfoBean();
      item.Read(reader);
      this.clubGiftInfoList.Add(item);
    }
    // A count of 0 or less reads nothing. Items are appended to lists that Read does not clear.
    int roleGiftInfoListCount = reader.readInt();
    for (int i = 0; i < roleGiftInfoListCount; i++) {
      RoleGiftInfoBean item = new RoleGiftInfoBean();
      item.Read(reader);
      this.roleGiftInfoList.Add(item);
    }
    int myGiftInfoListCount = reader.readInt();
    for (int i = 0; i < myGiftInfoListCount; i++) {
      MyGiftInfoBean item = new MyGiftInfoBean();
      item.Read(reader);
      this.myGiftInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.sendTimes);
    writer.writeInt(this.getTimes);
    writer.writeInt(this.clubGiftInfoList.Count);
    for (int i = 0; i < this.clubGiftInfoList.Count; i++) {
      this.clubGiftInfoList[i].Write(writer);
    }
    writer.writeInt(this.roleGiftInfoList.Count);
    for (int i = 0; i < this.roleGiftInfoList.Count; i++) {
      this.roleGiftInfoList[i].Write(writer);
    }
    writer.writeInt(this.myGiftInfoList.Count);
    for (int i = 0; i < this.myGiftInfoList.Count; i++) {
      this.myGiftInfoList[i].Write(writer);
    }
    // The size and bytes are written only when they agree; otherwise only 0 is written.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
