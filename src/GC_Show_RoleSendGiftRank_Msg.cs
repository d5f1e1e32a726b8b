/*
 * Moves two ints, a count-prefixed list of ClubGiftRankBean entries and an optional short-length
 * byte block through MsgReader and MsgWriter. Each bean handles its own fields, and Write mirrors
 * Read field by field, so the two methods must stay in step.
 */
using System.Collections.Generic;

public class GC_Show_RoleSendGiftRank_Msg
{
	public int feedback = 0;
	public int rankType = 0;
	public List<ClubGiftRankBean> clubGiftRankList = new List<ClubGiftRankBean>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		rankType = reader.readInt();
		// A count of zero or less yields no entries. New entries are appended, so entries from an
		// earlier Read on this instance remain.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			ClubGiftRankBean _tmpClubGiftRankList = new ClubGiftRankBean();
			_tmpClubGiftRankList.Read(reader);
			clubGiftRankList.Add(_tmpClubGiftRankList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(rankType);
		int clubGiftRankListLen = clubGiftRankList.Count;
		writer.writeInt(clubGiftRankListLen);
		for (int i = 0; i < clubGiftRankListLen; i++) {
			clubGiftRankList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
