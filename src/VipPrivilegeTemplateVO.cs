/// <summary>
/// Serializable row of per-vipLv values, one int for each named privilege. vipPrivilegeType and
/// vipPrivilegeTypeID are the only strings.
/// </summary>
[System.Serializable]
public class VipPrivilegeTemplateVO
{
	public int ID;
	public int vipLv;
	public int buyPhysical;
	public int replicaReset;
	/// <summary>
	/// replicaReset, replicaReset2 and replicaReset3, like hardReset1 and hardReset2 further down,
	/// are distinct fields rather than indexed entries.
	/// </summary>
	public int replicaReset2;
	public int replicaReset3;
	public int strengthen;
	public int strengthenCrit;
	public int repeatedlyCrit;
	public int loots5;
	public int dailyInstance;
	public int buyDailyInstance;
	public int mysticalShop;
	public int mysticalShopFree;
	public int times5;
	public int times10;
	public int impress;
	public int vipGift;
	public int vipDailyGift;
	public string vipPrivilegeType;
	public string vipPrivilegeTypeID;
	public int vip5Sao;
	public int bossBuyCount;
	public int clubInspire;
	public int mammon;
	public int vipIcon;
	public int pvpSkip;
	public int endlessCount;
	public int hardReset1;
	public int hardReset2;
	public int synthesisAllOpen;
	public int automaticSnatch;
	public int puBrecruit;
	public int goldBetting;
	public int previewLimit;
	public int treasureTimes;
	public int talkBuyNum;
}
