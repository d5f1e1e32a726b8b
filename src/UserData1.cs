/// <summary>
/// Each class turns one message to and from a byte stream, using MsgReader in Read and MsgWriter in
/// Write. Read takes fields in a fixed order and Write emits them in that same order, so any change
/// to one method must be made in the other. A list goes on the wire as an int count followed by its
/// elements, and nested beans read and write their own fields through the same reader or writer.
/// Every message ends with an optional trailer: a short length, followed by that many raw bytes
/// when the length is positive.
/// </summary>
public class GC_Show_Arena_Msg {
	public int feedback;
	public int rank;
	public int isOpenArena;
	public int arenaLv;
	public int isNewEnter;
	/// <summary>
	/// loseCdTime is read and written as a long, not an int, so its place between isNewEnter and
	/// the worship count must match on both sides.
	/// </summary>
	public long loseCdTime;
	public System.Collections.Generic.List<int> isWorship = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<ArenaInfo> arenaInfoList = new System.Collections.Generic.List<ArenaInfo>();
	/// <summary>
	/// optionalSize is the trailer length as read. If it is zero or negative, Read takes no further
	/// bytes and leaves optionalData as it was, which is null on a fresh instance.
	/// </summary>
	public short optionalSize;
	public byte[] optionalData;
	/// <summary>
	/// Read appends to the two lists instead of replacing them, so reading into a fresh instance
	/// gives exactly the entries that were on the wire.
	/// </summary>
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rank = reader.readInt();
		isOpenArena = reader.readInt();
		arenaLv = reader.readInt();
		isNewEnter = reader.readInt();
		loseCdTime = reader.readLong();
		// A count of zero or less runs the loop no times and leaves the list empty. The same size
		// variable is then reused for the ArenaInfo count.
		int size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			isWorship.Add(reader.readInt());
		}
		size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			ArenaInfo info = new ArenaInfo();
			// Each ArenaInfo reads its own fields from the shared reader. It must consume exactly
			// what its Write emits, or every field after it is read from the wrong bytes.
			info.Read(reader);
			arenaInfoList.Add(info);
		}
		// The trailer comes last. For example, a short 4 followed by four bytes gives optionalSize
		// 4 and a four-byte optionalData.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// Counts come from the lists' current Count, so the reader's loops run once for each element
	/// written here.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rank);
		writer.writeInt(isOpenArena);
		writer.writeInt(arenaLv);
		writer.writeInt(isNewEnter);
		writer.writeLong(loseCdTime);
		int size = isWorship.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			writer.writeInt(isWorship[i]);
		}
		size = arenaInfoList.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			arenaInfoList[i].Write(writer);
		}
		// The trailer is written only when the size and the array agree. An optionalSize of 3 with
		// a three-byte array writes short 3 and the bytes. A two-byte array, a null array or a
		// zero size writes a lone 0, which Read treats as no trailer. A negative optionalSize can
		// never equal an array length, so it also writes 0.
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// The ballot message carries two int flags and isBest, then a BallotBean list and the trailer.
/// </summary>
public class GC_Show_Ballot_Msg {
	public int feedback;
	public int canBallot;
	public int isBest;
	public System.Collections.Generic.List<BallotBean> BallotsList = new System.Collections.Generic.List<BallotBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		canBallot = reader.readInt();
		isBest = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				// A new bean is made for each entry, so every list element is a separate object
				// filled by its own Read.
				BallotBean info = new BallotBean();
				info.Read(reader);
				BallotsList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(canBallot);
		writer.writeInt(isBest);
		{
			int size = BallotsList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				BallotsList[i].Write(writer);
			}
		}
		// Because a mismatch writes 0 instead of the stale length, Read on this output never tries
		// to take more trailer bytes than were sent.
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// This is the smallest layout here: two ints and the trailer. With no trailer it encodes as two
/// ints and a zero short.
/// </summary>
public class GC_Show_ChargeFee_Msg {
	public int feedback;
	public int chargeFeeRobState;
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// chargeFeeRobState comes directly after feedback. Any field added between them must be
		// added at the same place in Write.
		chargeFeeRobState = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(chargeFeeRobState);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Two ints surround a club name string, followed by a list of ClubBossRankInfoBean and the
/// trailer.
/// </summary>
public class GC_Show_Club_Boss_Rank_Msg {
	public int feedback;
	public string myClubName;
	public int myClubRank;
	public System.Collections.Generic.List<ClubBossRankInfoBean> clubBossRankList = new System.Collections.Generic.List<ClubBossRankInfoBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The string goes through the readUTF/writeUTF pair, which owns its length prefix and
		// encoding. Both sides must use that pair for the ints after it to stay aligned.
		myClubName = reader.readUTF();
		myClubRank = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				// Each ClubBossRankInfoBean reads its own fields in turn. The list count read just
				// before decides how many of them follow.
				ClubBossRankInfoBean info = new ClubBossRankInfoBean();
				info.Read(reader);
				clubBossRankList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(myClubName);
		writer.writeInt(myClubRank);
		{
			int size = clubBossRankList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				clubBossRankList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Int, string and short fields are mixed here. rank, memberNum and maxMemberNum are shorts on the
/// wire, so reading any of them as an int would shift every later field.
/// </summary>
public class GC_Show_Club_Info_Msg {
	public int feedback;
	public int id;
	public string leadName;
	public string notice;
	public short rank;
	public string clubName;
	public short memberNum;
	public short maxMemberNum;
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		id = reader.readInt();
		leadName = reader.readUTF();
		notice = reader.readUTF();
		// rank is a short in this message, while myClubRank in the ranking messages is an int.
		rank = reader.readShort();
		clubName = reader.readUTF();
		memberNum = reader.readShort();
		// memberNum and maxMemberNum are read one after the other. The code does not check one
		// against the other.
		maxMemberNum = reader.readShort();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(id);
		writer.writeUTF(leadName);
		writer.writeUTF(notice);
		writer.writeShort(rank);
		writer.writeUTF(clubName);
		writer.writeShort(memberNum);
		writer.writeShort(maxMemberNum);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// The layout matches the boss ranking message except for the element type, ClubRankInfoBean. The
/// two element types decide how many bytes each entry takes, so the messages are not
/// interchangeable.
/// </summary>
public class GC_Show_Club_Rank_Msg {
	public int feedback;
	public string myClubName;
	public int myClubRank;
	public System.Collections.Generic.List<ClubRankInfoBean> clubRankList = new System.Collections.Generic.List<ClubRankInfoBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		myClubName = reader.readUTF();
		myClubRank = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				ClubRankInfoBean info = new ClubRankInfoBean();
				info.Read(reader);
				clubRankList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(myClubName);
		writer.writeInt(myClubRank);
		{
			int size = clubRankList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				clubRankList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// bagType is sent ahead of the EquipBagInfo list. The list count follows it directly.
/// </summary>
public class GC_Show_EquipBagInfo_List_Msg {
	public int feedback;
	public int bagType;
	public System.Collections.Generic.List<EquipBagInfo> showEquipBagList = new System.Collections.Generic.List<EquipBagInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bagType = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				EquipBagInfo info = new EquipBagInfo();
				info.Read(reader);
				showEquipBagList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(bagType);
		{
			// The count is written before the elements, so the list must not change between taking
			// Count and the end of the loop.
			int size = showEquipBagList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				showEquipBagList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// activityId and two long times come before the item list. The code does not check that startTime
/// is at or before endTime.
/// </summary>
public class GC_Show_ExchangeDetail_Msg {
	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public System.Collections.Generic.List<ExchangeActivityItemBean> exchangeActivityItemList = new System.Collections.Generic.List<ExchangeActivityItemBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		// endTime must stay second of the two longs. Swapping their order in only one method would
		// silently exchange the values.
		endTime = reader.readLong();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				ExchangeActivityItemBean info = new ExchangeActivityItemBean();
				info.Read(reader);
				exchangeActivityItemList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		{
			int size = exchangeActivityItemList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				exchangeActivityItemList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Only feedback, a ClubGiftRewardBean list and the trailer are sent.
/// </summary>
public class GC_Show_GiftRewardInfo_Msg {
	public int feedback;
	public System.Collections.Generic.List<ClubGiftRewardBean> clubGiftRewardList = new System.Collections.Generic.List<ClubGiftRewardBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			// A zero count leaves clubGiftRewardList empty, and Write then sends a zero count
			// back.
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				ClubGiftRewardBean info = new ClubGiftRewardBean();
				info.Read(reader);
				clubGiftRewardList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		{
			int size = clubGiftRewardList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				clubGiftRewardList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// The layout matches the exchange detail header, but a jumpTo string replaces the item list before
/// the trailer.
/// </summary>
public class GC_Show_GodGamblingDetail_Msg {
	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public string jumpTo;
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		// jumpTo is the only string and sits between the second long and the trailer, so the
		// readUTF length prefix must be read at exactly this point.
		jumpTo = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		writer.writeUTF(jumpTo);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// interactNum is an int sent before the Harem list. It is a separate value from the list count
/// that follows.
/// </summary>
public class GC_Show_Harem_Info_Msg {
	public int feedback;
	public int interactNum;
	public System.Collections.Generic.List<Harem> harems = new System.Collections.Generic.List<Harem>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		interactNum = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				// Each Harem element is built and read in place before it is added to the list.
				Harem info = new Harem();
				info.Read(reader);
				harems.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(interactNum);
		{
			int size = harems.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				harems[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// This mirrors the equipment bag message, with ItemBagInfo elements instead of EquipBagInfo.
/// </summary>
public class GC_Show_ItemBagInfo_List_Msg {
	public int feedback;
	public int bagType;
	public System.Collections.Generic.List<ItemBagInfo> showItemBagList = new System.Collections.Generic.List<ItemBagInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bagType = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				ItemBagInfo info = new ItemBagInfo();
				info.Read(reader);
				// Entries are added in wire order, so list index i matches the i-th element sent.
				showItemBagList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(bagType);
		{
			int size = showItemBagList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				showItemBagList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// activeCount is its own int. The code does not tie it to fundRewardList.Count, which is sent
/// separately just after it.
/// </summary>
public class GC_Show_LevelUpFund_Msg {
	public int feedback;
	public int isActive;
	public int activeCount;
	public System.Collections.Generic.List<FundRewardInfo> fundRewardList = new System.Collections.Generic.List<FundRewardInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		isActive = reader.readInt();
		activeCount = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				// Each FundRewardInfo consumes its own bytes, and the trailer is read only after
				// the last one.
				FundRewardInfo info = new FundRewardInfo();
				info.Read(reader);
				fundRewardList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(isActive);
		writer.writeInt(activeCount);
		{
			int size = fundRewardList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				fundRewardList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// This is the longest layout here: a header, two int lists, an int flag, three bean lists, one
/// bean without a count, and then the trailer.
/// </summary>
public class GC_Show_LimitRecruitDetail_Msg {
	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public System.Collections.Generic.List<int> rewardScoreIdList = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> heroId = new System.Collections.Generic.List<int>();
	public int isOpenVip;
	public System.Collections.Generic.List<LimitRecruitRankRewardBean> limitRecruitRankRewardList = new System.Collections.Generic.List<LimitRecruitRankRewardBean>();
	public System.Collections.Generic.List<LimitRecruitRankBean> limitRecruitRankList = new System.Collections.Generic.List<LimitRecruitRankBean>();
	public System.Collections.Generic.List<LimitRecruitScoreRewardBean> limitRecruitScoreRewardList = new System.Collections.Generic.List<LimitRecruitScoreRewardBean>();
	/// <summary>
	/// The single bean is created along with the message and read in place without a count. It must
	/// be non-null when Write runs, because nothing on the wire marks it as absent.
	/// </summary>
	public LimitRecruitMyRankInfoBean limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		// One size variable is reused for all five lists. Each count is read just before its own
		// loop.
		int size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			rewardScoreIdList.Add(reader.readInt());
		}
		size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			heroId.Add(reader.readInt());
		}
		// isOpenVip sits between the two int lists and the three bean lists. Moving it in only one
		// method would make the next count read from the wrong bytes.
		isOpenVip = reader.readInt();
		size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			LimitRecruitRankRewardBean info = new LimitRecruitRankRewardBean();
			info.Read(reader);
			limitRecruitRankRewardList.Add(info);
		}
		size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			LimitRecruitRankBean info = new LimitRecruitRankBean();
			info.Read(reader);
			limitRecruitRankList.Add(info);
		}
		size = reader.readInt();
		for (int i = 0; i < size; ++i)
		{
			LimitRecruitScoreRewardBean info = new LimitRecruitScoreRewardBean();
			info.Read(reader);
			limitRecruitScoreRewardList.Add(info);
		}
		// The single bean comes after all three bean lists and before the trailer.
		limitRecruitMyRankInfoBean.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		// The write order below mirrors Read exactly: rewardScoreIdList, heroId, isOpenVip, the
		// rank reward, rank and score reward lists, then the single bean.
		int size = rewardScoreIdList.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			writer.writeInt(rewardScoreIdList[i]);
		}
		size = heroId.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			writer.writeInt(heroId[i]);
		}
		writer.writeInt(isOpenVip);
		size = limitRecruitRankRewardList.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			limitRecruitRankRewardList[i].Write(writer);
		}
		size = limitRecruitRankList.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			limitRecruitRankList[i].Write(writer);
		}
		size = limitRecruitScoreRewardList.Count;
		writer.writeInt(size);
		for (int i = 0; i < size; ++i)
		{
			limitRecruitScoreRewardList[i].Write(writer);
		}
		// The single bean is written with no length or count, so its Write must match its Read
		// byte for byte.
		limitRecruitMyRankInfoBean.Write(writer);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Four ints and a long come before the LotteryInfo list. luckLastTime is the only long.
/// </summary>
public class GC_Show_Lottery_Msg {
	public int feedback;
	public int luck;
	public int luckypropsid;
	public int luckypropcount;
	public long luckLastTime;
	public System.Collections.Generic.List<LotteryInfo> lotteryList = new System.Collections.Generic.List<LotteryInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		luck = reader.readInt();
		luckypropsid = reader.readInt();
		luckypropcount = reader.readInt();
		// luckLastTime is read as a long after the three luck ints, and the list count follows it.
		luckLastTime = reader.readLong();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				LotteryInfo info = new LotteryInfo();
				info.Read(reader);
				lotteryList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(luck);
		writer.writeInt(luckypropsid);
		writer.writeInt(luckypropcount);
		writer.writeLong(luckLastTime);
		{
			int size = lotteryList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				lotteryList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Only feedback, a MallInfo list and the trailer are sent.
/// </summary>
public class GC_Show_Mall_List_Msg {
	public int feedback;
	public System.Collections.Generic.List<MallInfo> mallInfoList = new System.Collections.Generic.List<MallInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			// The count is read once, and that many MallInfo entries are read from the same
			// stream.
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				MallInfo info = new MallInfo();
				info.Read(reader);
				mallInfoList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		{
			int size = mallInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				mallInfoList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Only feedback, a MonthCardInfo list and the trailer are sent.
/// </summary>
public class GC_Show_MonthCard_Info_Msg {
	public int feedback;
	public System.Collections.Generic.List<MonthCardInfo> monthCardList = new System.Collections.Generic.List<MonthCardInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				MonthCardInfo info = new MonthCardInfo();
				info.Read(reader);
				monthCardList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		// feedback is written first here, as in every message in this set.
		writer.writeInt(feedback);
		{
			int size = monthCardList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				monthCardList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// There is no list here: two int counters, a long and the trailer.
/// </summary>
public class GC_Show_MysteryShop_Msg {
	public int feedback;
	public int refreshTimes;
	public int freeRefreshTimes;
	public long freecdTime;
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		refreshTimes = reader.readInt();
		freeRefreshTimes = reader.readInt();
		// freecdTime is a long after the two int counters. Getting its width wrong would misalign
		// the trailer's short length.
		freecdTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(refreshTimes);
		writer.writeInt(freeRefreshTimes);
		writer.writeLong(freecdTime);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// A plain int list sits between the scalar fields, and onFashionDressId and fight follow it.
/// </summary>
public class GC_Show_Pet_Info_Msg {
	public int feedback;
	public int wishNum;
	public long lastTime;
	public int id;
	public System.Collections.Generic.List<int> fashionDress = new System.Collections.Generic.List<int>();
	public int onFashionDressId;
	public long fight;
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		wishNum = reader.readInt();
		lastTime = reader.readLong();
		id = reader.readInt();
		{
			// fashionDress holds bare ints, each read with readInt and no bean. A count of 3 reads
			// exactly three ints before onFashionDressId.
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				fashionDress.Add(reader.readInt());
			}
		}
		// onFashionDressId is read on its own. The code does not check that it appears in
		// fashionDress.
		onFashionDressId = reader.readInt();
		// fight is a long, unlike the int id before the list.
		fight = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(wishNum);
		writer.writeLong(lastTime);
		writer.writeInt(id);
		{
			int size = fashionDress.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				writer.writeInt(fashionDress[i]);
			}
		}
		writer.writeInt(onFashionDressId);
		writer.writeLong(fight);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// Apart from feedback, the body is one embedded PhysicalInfo with no count prefix.
/// </summary>
public class GC_Show_Physical_Msg {
	public int feedback;
	public PhysicalInfo physicalInfo = new PhysicalInfo();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// physicalInfo already exists from its field initializer, so Read fills it in place. The
		// field must be non-null when Write runs.
		physicalInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		physicalInfo.Write(writer);
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// rankType is sent before the RankInfo list.
/// </summary>
public class GC_Show_Rank_Msg {
	public int feedback;
	public int rankType;
	public System.Collections.Generic.List<RankInfo> rankInfoList = new System.Collections.Generic.List<RankInfo>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rankType = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				// Each RankInfo is read fully before the next count-driven iteration starts.
				RankInfo info = new RankInfo();
				info.Read(reader);
				rankInfoList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rankType);
		{
			int size = rankInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				rankInfoList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
/// <summary>
/// The list shares the name BallotsList with the ballot message but holds BallotRankBean. This
/// layout also has no canBallot int, so isBest comes right after feedback.
/// </summary>
public class GC_Show_Ranks_Msg {
	public int feedback;
	public int isBest;
	public System.Collections.Generic.List<BallotRankBean> BallotsList = new System.Collections.Generic.List<BallotRankBean>();
	public short optionalSize;
	public byte[] optionalData;
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// isBest is the second int here but the third in the ballot message. The two messages
		// cannot be decoded with each other's Read.
		isBest = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; ++i)
			{
				BallotRankBean info = new BallotRankBean();
				info.Read(reader);
				BallotsList.Add(info);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(isBest);
		{
			int size = BallotsList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; ++i)
			{
				BallotsList[i].Write(writer);
			}
		}
		// As in every message here, the trailer is written only when optionalSize is nonzero and
		// matches optionalData.Length. Otherwise a single 0 ends the message.
		if (optionalSize == 0 || null == optionalData || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
