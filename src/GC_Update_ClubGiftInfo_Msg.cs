/*
 * Decodes and encodes an int, operType, a list of ClubGiftInfoBean records preceded by their
 * count, and an optional byte trailer with a short size. Both methods keep this order, and the
 * records handle their own fields.
 */
using System.Collections.Generic;

/// <summary>
/// Club red packets changed.
/// </summary>
public class GC_Update_ClubGiftInfo_Msg {
  public int feedback;
  public int operType;
  public List<ClubGiftInfoBean> myGiftInfoList = new List<ClubGiftInfoBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // operType is read before the list count and written in the same place.
    this.operType = reader.readInt();
    int myGiftInfoListCount = reader.readInt();
    for (int i = 0; i < myGiftInfoListCount; i++) {
      ClubGiftInfoBean item = new ClubGiftInfoBean();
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
    writer.writeInt(this.operType);
    writer.writeInt(this.myGiftInfoList.Count);
    for (int i = 0; i < this.myGiftInfoList.Count; i++) {
      this.myGiftInfoList[i].Write(writer);
    }
    // An optionalSize of 0 writes 0 even when optionalData is set.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
