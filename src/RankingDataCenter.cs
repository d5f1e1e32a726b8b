/// <summary>
/// Caches the latest ranking messages from the server in static fields and passes each one to
/// DynamicDataCenter under its ranking data type, where listeners react to it. OnPanelOpened clears
/// the cached messages but leaves selfPvpRank alone, so a freshly opened panel waits for new data.
/// RemveAllDatas drops the stored data and callbacks inside DynamicDataCenter and does not touch
/// these fields.
/// </summary>
public class RankingDataCenter
{
	public static GC_Show_Rank_Msg rankingList;
	public static GC_Self_Rank_Msg rankingSelfData = null;
	public static GC_HeroShow_Rank_Msg heroRankingList;
	public static GC_EquipOrnamentsShow_Rank_Msg equipOrnamentsRankingList;
	public static GC_Show_Club_Rank_Msg clubRankingData;
	public static GC_Show_Club_Boss_Rank_Msg armyBossRankData;
	public static int selfPvpRank = 0;

	public static void OnPanelOpened()
	{
		rankingSelfData = null;
		rankingList = null;
		heroRankingList = null;
		equipOrnamentsRankingList = null;
		clubRankingData = null;
		armyBossRankData = null;
	}

	public static void OnCommonRankListReceived(GC_Show_Rank_Msg msg)
	{
		rankingList = msg;
		DynamicDataCenter.ReceiveData(EmDataType.RANKING_SHOW, msg);
	}

	public static void OnCommonSelfRankDataReceived(GC_Self_Rank_Msg msg)
	{
		rankingSelfData = msg;
		// Kept separately from rankingSelfData, so the number survives OnPanelOpened, which nulls
		// the message; ShopData.Buy compares it with an item's rank requirement.
		selfPvpRank = msg.rank;
		DynamicDataCenter.ReceiveData(EmDataType.RANKING_SELF, msg);
	}

	public static void OnHeroRankListReceived(GC_HeroShow_Rank_Msg msg)
	{
		heroRankingList = msg;
		DynamicDataCenter.ReceiveData(EmDataType.RANKING_HERO, msg);
	}

	public static void OnEquipOrnamentListReceived(GC_EquipOrnamentsShow_Rank_Msg msg)
	{
		equipOrnamentsRankingList = msg;

		// Only the low, middle and advance equipment rank types go to RANKING_EQUIPMENT; every
		// other rankType, including unknown values, is treated as an ornament ranking.
		ERankingType rankType = (ERankingType)msg.rankType;
		if (rankType == ERankingType.EquipLowRanking || rankType == ERankingType.EquipMiddleRanking
			|| rankType == ERankingType.EquipAdvanceRanking)
		{
			DynamicDataCenter.ReceiveData(EmDataType.RANKING_EQUIPMENT, msg);
		}
		else
		{
			DynamicDataCenter.ReceiveData(EmDataType.RANKING_ORNAMNET, msg);
		}
	}

	public static void RemveAllDatas()
	{
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_SHOW);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_SELF);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_HERO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_EQUIPMENT);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.RANKING_ORNAMNET);
	}
}
