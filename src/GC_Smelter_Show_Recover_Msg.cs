/*
 * Reads and writes a feedback int, a RewardData list preceded by its int count, and an optional
 * byte block preceded by a short length, in one shared order.
 */
using System.Collections.Generic;

public class GC_Smelter_Show_Recover_Msg
{
	public int feedback = 0;
	public List<RewardData> rewardList = new List<RewardData>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// A count of zero or less adds nothing. Read appends rather than replacing, so earlier
		// entries stay if the instance is reused.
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
