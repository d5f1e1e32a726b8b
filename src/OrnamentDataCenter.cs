/*
 * Holds the player's ornaments and ornament chips client-side, in two static lists that server
 * messages fill and the query methods read. SetOrnamentInBag and SetOrnamentChipsData rebuild a
 * list from a full snapshot. The Update methods apply delete, add or modify batches matched by
 * each entry's key, and each of these four methods then notifies DynamicDataCenter. Each incoming
 * server record is wrapped with its template, found by ID, and for ornaments also with a fight
 * value derived from that template. Queries filter ornaments by template type, grade, level and
 * the hero key an entry is bound to, where a hero key of 0 marks an entry held by no hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrnamentDataCenter
{
	public static int FeedBackSuccess = 1000;
	public static int FeedBackFaild = 0;

	public static int Equip = 0;
	public static int Item = 2;
	public static int Fragment = 1;

	/// <summary>
	/// Compared against statusType of update messages: 0 removes entries by key, 1 appends new
	/// ones, 2 replaces an entry's server record.
	/// </summary>
	public static int UpdateDelete = 0;
	public static int UpdateAdd = 1;
	public static int UpdateModify = 2;

	/// <summary>
	/// Bumped once per ornament update batch whose status is recognised, and reset to 0 by
	/// RemoveAllDatas; chip updates leave it unchanged.
	/// </summary>
	public static int ornamentSlotInBagIndex = 0;

	public static List<OrnamentDataInfo> ornamentSlotInBag = new List<OrnamentDataInfo>();
	public static List<OrnamentChipsDataInfo> ornamentsChipLst = new List<OrnamentChipsDataInfo>();

	public static OrnamentsTemplateVO curQiangDuoSPItemVO;
	public static OrnamentDataInfo curQiangDuoOrnamentInfo;

	/// <summary>
	/// Template ID awaited after a compose; when an added ornament's template ID matches it, the
	/// detail panel opens for that ornament and this is set back to 0.
	/// </summary>
	public static int ComposeOrnamentID = 0;

	/// <summary>
	/// Sums count over every chip entry whose code equals id, so several entries with the same code
	/// add up; returns 0 when the list is null or nothing matches.
	/// </summary>
	public static int GetOrnamentChipCount(int id)
	{
        if (ornamentsChipLst == null) return 0;
		int ret = 0;
		foreach (OrnamentChipsDataInfo info in ornamentsChipLst)
		{
			if (info.OrnamentChipsInfo.code == id)
				ret += info.OrnamentChipsInfo.count;
		}
		return ret;
	}

	public static List<OrnamentDataInfo> GetShiPingsInBag()
	{
		return ornamentSlotInBag;
	}

	/// <summary>
	/// Returns the first entry, in list order, that has a template whose equipType is not 7;
	/// entries without a template are skipped, and null means none qualify.
	/// </summary>
	public static OrnamentDataInfo GetFirstShiPingsInBagExcludeExp()
	{
		foreach (OrnamentDataInfo info in ornamentSlotInBag)
		{
			if (info.ornamentsTempVO != null && info.ornamentsTempVO.equipType != 7)
				return info;
		}
		return null;
	}

    public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExp()
    {
        List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
        foreach (OrnamentDataInfo info in ornamentSlotInBag)
        {
            if (info.ornamentsTempVO != null && info.ornamentsTempVO.equipType != 7)
                ret.Add(info);
        }
        return ret;
    }

    /// <summary>
    /// Same filter as GetShiPingsInBagExcludeExp plus template grade 3 or higher, so a grade 2
    /// entry is left out even when its equipType is not 7.
    /// </summary>
    public static List<OrnamentDataInfo> GetShiPingsInBagExcludeExpAndCanRefine()
    {
        List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
        foreach (OrnamentDataInfo info in ornamentSlotInBag)
        {
            if (info.ornamentsTempVO != null && (info.ornamentsTempVO.grade >= 3) && (info.ornamentsTempVO.equipType != 7))
                ret.Add(info);
        }
        return ret;
    }

	public static OrnamentDataInfo GetShiPingByKey(long key)
	{
		foreach (OrnamentDataInfo info in ornamentSlotInBag)
		{
			if (info.OrnamentBagInfo.key == key)
				return info;
		}
		return null;
	}

	/// <summary>
	/// Counts entries with this item ID that are bound to no hero and still have lv, refinelv and
	/// exp all at 0; a copy raised by even one level is not counted.
	/// </summary>
	public static int GetJingLianCaiLiaoCountByID(int ID)
	{
		int count = 0;
		foreach (OrnamentDataInfo info in ornamentSlotInBag)
		{
			if ((info.OrnamentBagInfo.itemId == ID) &&
				(info.OrnamentBagInfo.heroKey == 0) &&
				(info.OrnamentBagInfo.lv == 0) &&
				(info.OrnamentBagInfo.refinelv == 0) &&
				(info.OrnamentBagInfo.exp == 0))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts every entry with this item ID, whether bound to a hero or not.
	/// </summary>
	public static int GetOrnamentCount(int ornamentID)
	{
		int count = 0;
		foreach (OrnamentDataInfo info in ornamentSlotInBag)
		{
			if (info.OrnamentBagInfo.itemId == ornamentID)
				count++;
		}
		return count;
	}

	public static bool IsOrnamentOnHero(long heroKey, int ornamentID)
	{
		foreach (OrnamentDataInfo info in ornamentSlotInBag)
		{
			if ((info.OrnamentBagInfo.itemId == ornamentID) && (info.OrnamentBagInfo.heroKey == heroKey))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Returns entries bound to no hero except the one whose key equals key; entries without a
	/// template are included here.
	/// </summary>
	public static List<OrnamentDataInfo> GetShiPingsNotEquipExceptKey(long key)
	{
		List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if (info.OrnamentBagInfo.heroKey == 0 && key != info.OrnamentBagInfo.key)
					ret.Add(info);
			}
		}

		return ret;
	}

    /// <summary>
    /// Needs one chip per piece: the chip template IDs are ornamentsID * 100 + 1 through
    /// ornamentsID * 100 + stack, e.g. ornament 52 with stack 3 needs 5201, 5202 and 5203, each
    /// with count at least 1. The loop keeps going after a miss. A stack of 0 gives true, and a
    /// null chip list gives false.
    /// </summary>
    public static bool IsOrnmentChipsEnough(OrnamentsTemplateVO ornament)
    {
        bool enough = true;

        if (ornamentsChipLst != null)
        {
            OrnamentChipsDataInfo info = null;
            for (int i = 0; i < ornament.stack; ++i)
            {
                info = GetOrnamentChipsInBag(ornament.ornamentsID * 100 + i + 1);
                if (info == null || info.OrnamentChipsInfo.count < 1)
                {
                    enough = false;
                }
            }
        }
        else
        {
            enough = false;
        }

        return enough;
    }
    
	/// <summary>
	/// Entries with equipType 7 are always taken, whatever their grade, hero binding or key; any
	/// other entry needs grade at most quality, no hero binding and a key different from key.
	/// Entries without a template are skipped.
	/// </summary>
	public static List<OrnamentDataInfo> GetSPLessQualityNotEquipExceptKey(int quality, long key)
	{
        List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
                if (info.ornamentsTempVO == null)
                    continue;
                if (info.ornamentsTempVO.equipType == 7)
                {
                    ret.Add(info);
                }
                else
                    if (info.ornamentsTempVO.grade <= quality && info.OrnamentBagInfo.heroKey == 0 && key != info.OrnamentBagInfo.key)
                        ret.Add(info);
			}
		}

		return ret;
	}

    public static bool HasOrnamenttInBagByType(int type)
    {
        foreach (OrnamentDataInfo info in ornamentSlotInBag)
        {
            if (info.ornamentsTempVO != null && info.ornamentsTempVO.equipType == type)
                return true;
        }

        return false;
    }
    
    /// <summary>
    /// Collects templates keyed by ID so none appears twice. First each chip's template ID divided
    /// by 100 gives its ornament ID, e.g. chip 5203 maps to 52, and that ornament's template is
    /// added; then every template with basis 1 not yet present is added.
    /// </summary>
    public static List<OrnamentsTemplateVO> GetShiPingPickItems()
    {
        Dictionary<int, OrnamentsTemplateVO> dict = new Dictionary<int, OrnamentsTemplateVO>();
        if (ornamentsChipLst != null)
        {
            foreach (OrnamentChipsDataInfo info in ornamentsChipLst)
            {
                if (info.ornamentsTempVO != null && !dict.ContainsKey(info.ornamentsTempVO.ornamentsID / 100))
                {
                    dict.Add(info.ornamentsTempVO.ornamentsID / 100, OrnamentsTemplateVODataCenter.GetTemplateVO(info.ornamentsTempVO.ornamentsID / 100));
                }
            }
        }
        foreach (OrnamentsTemplateVO vo in OrnamentsTemplateVODataCenter.instance.array)
        {
            if (vo.basis == 1 && !dict.ContainsKey(vo.ornamentsID))
                dict.Add(vo.ornamentsID, vo);
        }

        List<OrnamentsTemplateVO> voList = new List<OrnamentsTemplateVO>();
        voList.AddRange(dict.Values);
        return voList;
    }

	/// <summary>
	/// Returns entries whose template equipType equals the numeric value of pos, regardless of hero
	/// binding.
	/// </summary>
	public static List<OrnamentDataInfo> GetShiPingsInBagByType(EmEquipPosition pos)
	{
        List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if (info.ornamentsTempVO != null && info.ornamentsTempVO.equipType == (int)pos)
					ret.Add(info);
			}
		}

		return ret;
	}

	/// <summary>
	/// Splits entries of position pos into the one bound to heroKey and those bound to no hero; if
	/// several are bound to that hero, the last in the list is used.
	/// </summary>
	public static List<OrnamentDataInfo> GetStrongShiPinsInBagByType(EmEquipPosition pos, long heroKey)
	{
		List<OrnamentDataInfo> list = new List<OrnamentDataInfo>();
		OrnamentDataInfo curInfo = null;
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if (info.ornamentsTempVO == null)
				{
					continue;
				}

				if (info.ornamentsTempVO.equipType == (int)pos)
				{
					if (info.OrnamentBagInfo.heroKey == heroKey)
					{
						curInfo = info;
					}
					else if (info.OrnamentBagInfo.heroKey == 0)
					{
						list.Add(info);
					}
				}
			}
		}

		// With nothing worn in this position, every free entry counts as an upgrade.
		if (curInfo == null)
		{
			return list;
		}

		// Keeps free entries with a higher grade, or the same grade and a higher lv. Against a
		// worn grade 3 lv 5 piece, grade 4 lv 1 and grade 3 lv 6 are kept, while grade 3 lv 5 and
		// grade 2 lv 20 are dropped.
		List<OrnamentDataInfo> ret = new List<OrnamentDataInfo>();
		foreach (OrnamentDataInfo info in list)
		{
			if (info.ornamentsTempVO.grade > curInfo.ornamentsTempVO.grade)
			{
				ret.Add(info);
			}
			else if (info.ornamentsTempVO.grade == curInfo.ornamentsTempVO.grade )
			{
				if (info.OrnamentBagInfo.lv > curInfo.OrnamentBagInfo.lv)
				{
					ret.Add(info);
				}
				else
				{
				}
			}
			else
			{
			}
		}
		return ret;
	}

	/// <summary>
	/// Sends one unsnatch request per entry bound to heroKey that has a template; the local list is
	/// not changed here, only by the update handlers.
	/// </summary>
	public static void TakeOffOrnamentsInHero(long heroKey)
	{
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if(info.ornamentsTempVO == null)
				{
					continue;
				}
				
				if (info.OrnamentBagInfo.heroKey == heroKey)
					OrnamentCGMessage.CG_Unsnatch_Ornaments(heroKey, info.OrnamentBagInfo.key, true);
			}
		}
	}

	public static OrnamentDataInfo GetShiPingInHeroPosition(EmEquipPosition pos, long herokey)
	{
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if (info.ornamentsTempVO != null && info.ornamentsTempVO.equipType == (int)pos && info.OrnamentBagInfo.heroKey == herokey)
					return info;

			}
		}

		return null;
	}

	/// <summary>
	/// Two slots indexed by equipType - 5, so equipType 5 lands in slot 0 and 6 in slot 1; a slot
	/// with nothing worn stays null. Every templated entry bound to the hero is expected to have
	/// equipType 5 or 6.
	/// </summary>
	public static OrnamentDataInfo[] GetOrnamentsOnHero(long heroKey)
	{
		OrnamentDataInfo[] ret = new OrnamentDataInfo[2];
		if (ornamentSlotInBag != null)
		{
			foreach (OrnamentDataInfo info in ornamentSlotInBag)
			{
				if(info.ornamentsTempVO == null)
				{
					continue;
				}
				
				if (info.OrnamentBagInfo.heroKey == heroKey)
					ret[info.ornamentsTempVO.equipType - 5] = info;
			}
		}

		return ret;
	}

	/// <summary>
	/// Matches on the chip entry's template ornamentsID, not on its server code; entries without a
	/// template are logged and skipped.
	/// </summary>
	public static OrnamentChipsDataInfo GetOrnamentChipsInBag(int id)
	{
		if (ornamentsChipLst != null)
		{
			foreach (OrnamentChipsDataInfo item in ornamentsChipLst)
			{
				if (item.ornamentsTempVO == null)
					Debug.LogError("item.ornamentsTempVO = null, id = " + item.OrnamentChipsInfo.code);
				else
				{
					if (item.ornamentsTempVO.ornamentsID == id)
						return item;
				}
			}
		}

		return null;
	}

    /// <summary>
    /// Replaces the whole list with the snapshot, runs CalculateProvideExp on each entry once all
    /// are added, then notifies listeners.
    /// </summary>
    public static void SetOrnamentInBag(GC_Get_OrnamentsInfo_List_Msg msg)
    {
        ornamentSlotInBag.Clear();
        foreach (OrnamentsInfo info in msg.updateOrnamentsList)
            ornamentSlotInBag.Add(TurnOrnamentDataType(info));

        foreach (OrnamentDataInfo info in ornamentSlotInBag)
        {
            info.CalculateProvideExp();
        }


        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
    }

	public static void UpdateOrnamentInBag(GC_UpDate_OrnamentsInfo_List_Msg msg)
	{
		// Removal walks the list from the end so RemoveAt does not shift unvisited items; every
		// entry with the key is removed, and an unknown key is ignored.
		if(msg.statusType == UpdateDelete)
		{
			ornamentSlotInBagIndex++;
			foreach (OrnamentsInfo item in msg.updateOrnamentsList)
			{
				for (int i = ornamentSlotInBag.Count - 1; i >= 0; --i)
				{
					if (ornamentSlotInBag[i].OrnamentBagInfo.key == item.key)
						ornamentSlotInBag.RemoveAt(i);
				}
			}
		}
		else if(msg.statusType == UpdateAdd)
		{
			ornamentSlotInBagIndex++;
			foreach (OrnamentsInfo info in msg.updateOrnamentsList)
			{
				// A key already in the list only logs an error and ends this search; the record is
				// still appended below, so the list then holds two entries with that key.
				for(int i = 0; i < ornamentSlotInBag.Count; ++i)
				{
					if(ornamentSlotInBag[i].OrnamentBagInfo.key == info.key)
					{
						Debug.LogError(string.Format("要增加的饰品本来就存在（这是个bug！！！）：ID={0} key={1}", ornamentSlotInBag[i].OrnamentBagInfo.itemId, ornamentSlotInBag[i].OrnamentBagInfo.key));
						break;
					}
				}

				OrnamentDataInfo dataInfo = TurnOrnamentDataType(info);
				if (dataInfo != null)
				{
					ornamentSlotInBag.Add(dataInfo);
					dataInfo.CalculateProvideExp();

                    // Opens the detail panel for the first added ornament whose template ID
                    // matches the awaited compose ID, and clears that ID so later adds do not
                    // reopen it.
                    if (dataInfo.ornamentsTempVO != null && dataInfo.ornamentsTempVO.ornamentsID == ComposeOrnamentID)
                    {
                        ComposeOrnamentID = 0;
                        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", EmEquipmentDetailType.Ornament, dataInfo);
                    }
				}
			}
		}
		else if(msg.statusType == UpdateModify)
		{
			ornamentSlotInBagIndex++;
			foreach (OrnamentsInfo info in msg.updateOrnamentsList)
			{
				for (int i = 0; i < ornamentSlotInBag.Count; ++i)
				{
					if (ornamentSlotInBag[i].OrnamentBagInfo.key == info.key)
					{
						// The refine hook runs before the record is replaced, since the old
						// refinelv is gone afterwards.
						if (ornamentSlotInBag[i].OrnamentBagInfo.refinelv < info.refinelv)
						{
							OrnamentRefineUped(ornamentSlotInBag[i].OrnamentBagInfo, info);
						}

						ornamentSlotInBag[i].OrnamentBagInfo = info;
						OrnamentsTemplateVO tempVO = ornamentSlotInBag[i].ornamentsTempVO;
						// Same fight formula as TurnOrnamentDataType: (attack + attackUp * lv) *
						// 10 + hp + hpUp * lv; e.g. attack 20, attackUp 2, hp 100, hpUp 10 at lv 3
						// gives 26 * 10 + 130 = 390.
						if (tempVO != null)
							ornamentSlotInBag[i].fight = (tempVO.attack + tempVO.attackUp * info.lv) * 10 + (tempVO.hp + tempVO.hpUp * info.lv);
						ornamentSlotInBag[i].CalculateProvideExp();
						// Only the first entry with the key is updated.
						break;
					}
				}
			}
		}
        else
        {

        }

        // Listeners are notified even when statusType matches none of the three values.
        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENT_IN_SLOT);
	}

	/// <summary>
	/// Forwards the old and new records to the refining panel only while that panel has an
	/// instance.
	/// </summary>
	public static void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
	{
		if (OrnamentStrengthAndRefiningPanel.instance != null)
		{
			OrnamentStrengthAndRefiningPanel.instance.OrnamentRefineUped(oldData, newData);
		}
	}

	public static void SetOrnamentChipsData(GC_Get_OrnamentsChipInfo_List_Msg msg)
	{
        ornamentsChipLst.Clear();
        foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
            ornamentsChipLst.Add(TurnOrnamentChipsDataType(info));

        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
	}

	/// <summary>
	/// Uses the same status values as ornament updates. Adds are appended without a duplicate
	/// check, and a modify replaces the record on every entry with a matching key.
	/// </summary>
	public static void UpdateOrnamentChipsData(GC_UpDate_OrnamentsChipInfo_List_Msg msg)
	{
		if (msg.statusType == UpdateDelete)
		{
			foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
			{
				for (int i = ornamentsChipLst.Count - 1; i >= 0; --i)
				{
					if (ornamentsChipLst[i].OrnamentChipsInfo.key == info.key)
						ornamentsChipLst.RemoveAt(i);
				}
			}
		}
		else if(msg.statusType == UpdateAdd)
		{
			foreach (OrnamentsChipInfo info in msg.updateOrnamentsChipList)
			{
				ornamentsChipLst.Add(TurnOrnamentChipsDataType(info));
			}
		}
		else if(msg.statusType == UpdateModify)
		{
			foreach (OrnamentsChipInfo chip in msg.updateOrnamentsChipList)
			{
				for (int i = 0; i < ornamentsChipLst.Count; ++i)
				{
					if (ornamentsChipLst[i].OrnamentChipsInfo.key == chip.key)
					{
						ornamentsChipLst[i].OrnamentChipsInfo = chip;
					}
				}
			}
		}

        DynamicDataCenter.ReceiveData(EmDataType.ORNAMENTCHIPS_INFO);
	}

	/// <summary>
	/// When no template exists for itemId the entry is still returned, with a null template and no
	/// computed fight, which is why the queries skip entries without a template.
	/// </summary>
	private static OrnamentDataInfo TurnOrnamentDataType(OrnamentsInfo info)
	{
		OrnamentDataInfo ret = new OrnamentDataInfo();
		ret.OrnamentBagInfo = info;
		ret.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.itemId);
		if (ret.ornamentsTempVO == null)
		{
			Debug.LogError("客户端饰品表里没有服务器发过来的ID = " + info.itemId + "的饰品");
			return ret;
		}
		// Attack weighs ten times as much as hp in fight, and both grow linearly with lv.
		int attackFight = (ret.ornamentsTempVO.attack + ret.ornamentsTempVO.attackUp * ret.OrnamentBagInfo.lv);
		int hpFight = (ret.ornamentsTempVO.hp + ret.ornamentsTempVO.hpUp * ret.OrnamentBagInfo.lv);
		ret.fight = attackFight * 10 + hpFight;
		return ret;
	}

	/// <summary>
	/// A chip whose code has no template is still returned and stored, only with a null template.
	/// </summary>
	private static OrnamentChipsDataInfo TurnOrnamentChipsDataType(OrnamentsChipInfo info)
	{
		OrnamentChipsDataInfo ret = new OrnamentChipsDataInfo();
		ret.OrnamentChipsInfo = info;
		ret.ornamentsTempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(info.code);

		if (ret.ornamentsTempVO == null)
		{
			Debug.LogError("客户端饰品碎片表里没有服务器发过来的ID = " + info.code + "的饰品碎片");
		}

		return ret;
	}

	/// <summary>
	/// Resets the batch counter and both QiangDuo selections, empties both lists and removes the
	/// registered ornament and chip data with their callbacks.
	/// </summary>
	public static void RemoveAllDatas()
	{
		ornamentSlotInBagIndex = 0;
		curQiangDuoSPItemVO = null;
		curQiangDuoOrnamentInfo = null;
		if (ornamentSlotInBag != null)
			ornamentSlotInBag.Clear();

		if (ornamentsChipLst != null)
			ornamentsChipLst.Clear();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENT_IN_SLOT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ORNAMENTCHIPS_INFO);
	}
}
