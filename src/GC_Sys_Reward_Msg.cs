/*
 * Serializes two ints, a count-prefixed list of RewardData entries that each read and write
 * themselves, and an optional byte block with a short length prefix. Write follows Read's order
 * exactly.
 */
using System.Collections.Generic;

public class GC_Sys_Reward_Msg
{
	public int feedback = 0;
	public int type = 0;
	public List<RewardData> rewardList = new List<RewardData>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		type = reader.readInt();
		// A zero or negative count adds no entries. Read appends to rewardList, so a reused
		// instance accumulates entries.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			RewardData _tmpRewardList = new RewardData();
			_tmpRewardList.Read(reader);
			rewardList.Add(_tmpRewardList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(type);
		int rewardListLen = rewardList.Count;
		writer.writeInt(rewardListLen);
		for (int i = 0; i < rewardListLen; i++) {
			rewardList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
