/*
 * Encodes and decodes one activity item record. Read takes the fields from a MsgReader and Write
 * sends them to a MsgWriter in the same order, with each RewardData handled by its own Read and
 * Write. This order is the wire format, so a change in one method breaks the other.
 */
using System;
using System.Collections.Generic;

public class ActivityItemBean {
// 字段定义
// ----------------------------------------------
public int activityItemId;
public String progress;
public int rewardState;
public String jumpTo;
public List<RewardData> itemRewardList = new List<RewardData>();
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    activityItemId = reader.readInt();
    progress = reader.readUTF();
    rewardState = reader.readInt();
    jumpTo = reader.readUTF();

    // The reward list is preceded by its count. Entries are appended, so decode into a new
    // instance; a count of 0 or less adds nothing.
    int itemRewardListSize = reader.readInt();
    for (int i = 0; i < itemRewardListSize; i++) {
        RewardData itemRewardListBean = new RewardData();
        itemRewardListBean.Read(reader);
        itemRewardList.Add(itemRewardListBean);
    }
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(activityItemId);
    writer.writeUTF(progress);
    writer.writeInt(rewardState);
    writer.writeUTF(jumpTo);

    int itemRewardListSize = itemRewardList.Count;
    writer.writeInt(itemRewardListSize);
    for (int i = 0; i < itemRewardListSize; i++) {
        RewardData itemRewardListBean = itemRewardList[i];
        itemRewardListBean.Write(writer);
    }
    // Length 0 is written unless optionalSize is nonzero and equals optionalData.Length, so the
    // reader never waits for bytes that are not there.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
