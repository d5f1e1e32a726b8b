/*
 * Serializes the mystery-shop reply: a feedback int, an int count with that many MysteryShopInfo
 * entries, and an optional byte block at the end. Read builds a new MysteryShopInfo for each
 * counted entry and appends it. Write emits the live Count, so the prefix always matches the
 * entries that follow.
 */
using System.Collections.Generic;

/// <summary>
/// The mystery-shop items.
/// </summary>
public class GC_MysteryShop_List_Msg {
  public int feedback;
  public List<MysteryShopInfo> MysteryShopInfoList = new List<MysteryShopInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    int MysteryShopInfoListCount = reader.readInt();
    for (int i = 0; i < MysteryShopInfoListCount; i++) {
      MysteryShopInfo item = new MysteryShopInfo();
      item.Read(reader);
      this.MysteryShopInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // Taking the list's Count here ties the prefix to the items actually written.
    writer.writeInt(this.MysteryShopInfoList.Count);
    for (int i = 0; i < this.MysteryShopInfoList.Count; i++) {
      this.MysteryShopInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
