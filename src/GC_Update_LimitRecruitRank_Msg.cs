/*
 * Moves the player's own LimitRecruitMyRankInfoBean and a list of LimitRecruitRankBean entries
 * between a MsgReader and a MsgWriter. Both methods follow one order: feedback, the own-rank bean,
 * an int count with its entries, then a short length and optional bytes. The own-rank bean is
 * created with the object, so Read and Write can call into it without a null check.
 */
using System.Collections.Generic;

/// <summary>
/// The limited-recruit ranking and the player's own rank.
/// </summary>
public class GC_Update_LimitRecruitRank_Msg {
  public int feedback;
  public LimitRecruitMyRankInfoBean limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
  public List<LimitRecruitRankBean> limitRecruitRankRewardList = new List<LimitRecruitRankBean>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.limitRecruitMyRankInfoBean.Read(reader);
    int limitRecruitRankRewardListCount = reader.readInt();
    for (int i = 0; i < limitRecruitRankRewardListCount; i++) {
      LimitRecruitRankBean item = new LimitRecruitRankBean();
      item.Read(reader);
      // Appends without clearing, so read into a fresh instance.
      this.limitRecruitRankRewardList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.limitRecruitMyRankInfoBean.Write(writer);
    writer.writeInt(this.limitRecruitRankRewardList.Count);
    for (int i = 0; i < this.limitRecruitRankRewardList.Count; i++) {
      this.limitRecruitRankRewardList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
