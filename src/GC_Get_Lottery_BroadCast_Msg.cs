/// <summary>
/// Decodes and encodes a reply with a feedback code, a list of LotteryBroadCastInfo items and an
/// optional byte trailer. Read and Write share the order feedback, item count, items, trailer size,
/// trailer bytes, so the trailer size is always found right after the last item.
/// </summary>
public class GC_Get_Lottery_BroadCast_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<LotteryBroadCastInfo> lotteryMsgList = new System.Collections.Generic.List<LotteryBroadCastInfo>();
  #endregion

  #region Methods
  public      GC_Get_Lottery_BroadCast_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          LotteryBroadCastInfo lotteryMsgList_1 = new LotteryBroadCastInfo();
          lotteryMsgList_1.Read(reader);
          this.lotteryMsgList.Add(lotteryMsgList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // The count written is the list's current Count, and every element must be non-null because
    // Write is called on each one.
    int len = lotteryMsgList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      lotteryMsgList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }

  #endregion
}
