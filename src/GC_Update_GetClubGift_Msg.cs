/*
 * Reads and writes an int, operType, a count-prefixed list of RoleGiftInfoBean records and an
 * optional short-sized byte trailer, in one fixed order shared by both methods. The records decode
 * and encode themselves, and this class only frames them with the count.
 */
using System.Collections.Generic;

/// <summary>
/// Red packets to grab changed.
/// </summary>
public class GC_Update_GetClubGift_Msg {
  public int feedback;
  public int operType;
  public List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.operType = reader.readInt();
    // Items are appended to roleGiftInfoList, so reading into a used instance keeps its old
    // entries ahead of the new ones.
    int roleGiftInfoListCount = reader.readInt();
    for (int i = 0; i < roleGiftInfoListCount; i++) {
      RoleGiftInfoBean item = new RoleGiftInfoBean();
      item.Read(reader);
      this.roleGiftInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.operType);
    writer.writeInt(this.roleGiftInfoList.Count);
    for (int i = 0; i < this.roleGiftInfoList.Count; i++) {
      this.roleGiftInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
