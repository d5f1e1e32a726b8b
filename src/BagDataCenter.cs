/*
 * Keeps the client's copy of the player's bag in static collections. Full lists from the server
 * replace a collection, update lists add, change or remove entries by key, and each change ends
 * with DynamicDataCenter.ReceiveData for its data type. Server records are wrapped with their
 * static templates when they enter, and equipment also gets a computed fight value. Which hero
 * wears a piece is the heroKey on that piece, with 0 for unworn. Refine data sits in a separate
 * dictionary keyed by equipment key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static store for the player's bag: equipment, items, equipment fragments and the refine state
/// of each piece of equipment, kept in step with the server's full lists and updates.
/// </summary>
public class BagDataCenter
{
	public static int Item = 2;
	/// <summary>
	/// A bagType of 1 selects the fragment list; every other value, including Item's 2, goes to the
	/// item list.
	/// </summary>
	private const int Fragment = 1;

	/// <summary>
	/// Status codes carried by equipment updates.
	/// </summary>
	private const int UpdateDelete = 0;
	/// <summary>
	/// statusType holds for a whole update message, so one message only deletes, only adds or only
	/// modifies; any other value changes nothing but still notifies.
	/// </summary>
	private const int UpdateAdd = 1;
	private const int UpdateModify = 2;

	/// <summary>
	/// RemoveAllData resets this flag to false.
	/// </summary>
	public static bool isHeroGiftBagUsed = false;

	private static List<EquipDataInfo> equipsInBag = new List<EquipDataInfo>();
	private static List<ItemDataInfo> itemsInBag = new List<ItemDataInfo>();
	private static List<FragmentDataInfo> fragmentsInBag = new List<FragmentDataInfo>();
	/// <summary>
	/// Refine data per equipment key; GetOrCreateRefineInfo makes entries on first write, and only
	/// a full refresh or RemoveAllData drops them.
	/// </summary>
	private static Dictionary<long, EquipRefineInfo> equipRefineInfos = new Dictionary<long, EquipRefineInfo>();

	#region 道具与碎片

	/// <summary>
	/// Returns the live list, not a copy, so callers see later server changes and anything they
	/// change alters the bag.
	/// </summary>
	public static List<ItemDataInfo> GetItemsInBag()
	{
		return itemsInBag;
	}

	public static List<FragmentDataInfo> GetFragmentInBag()
	{
		return fragmentsInBag;
	}

	/// <summary>
	/// Returns the first stack with this item ID; GetItemNumByID sums all of them.
	/// </summary>
	public static ItemDataInfo GetItemByID(int id)
	{
		foreach (ItemDataInfo info in itemsInBag)
		{
			if (info.itemBagInfo.itemId == id)
				return info;
		}
		return null;
	}

	/// <summary>
	/// Sums every stack of the ID, so stacks of 5 and 3 give 8; gives 0 when there are none.
	/// </summary>
	public static int GetItemNumByID(int id)
	{
		int count = 0;
		foreach (ItemDataInfo info in itemsInBag)
		{
			if (info.itemBagInfo.itemId == id)
				count += info.itemBagInfo.count;
		}
		return count;
	}

	public static int GetFragmentDataCountByID(int id)
	{
		int count = 0;
		foreach (FragmentDataInfo info in fragmentsInBag)
		{
			if (info.fragmentBagInfo.itemId == id)
				count += info.fragmentBagInfo.count;
		}
		return count;
	}

	#endregion

	#region 装备

	public static List<EquipDataInfo> GetEquipsInBag()
	{
		return equipsInBag;
	}

	public static List<EquipDataInfo> GetEquipsInBag(EmEquipPosition pos)
	{
		// Builds a new list on each call and skips pieces without a template.
		List<EquipDataInfo> ret = new List<EquipDataInfo>();
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipTemplateVO != null && info.equipTemplateVO.equipType == (int)pos)
				ret.Add(info);
		}
		return ret;
	}

	/// <summary>
	/// Every piece can be taken to the refining panel, since promotion also works there.
	/// </summary>
	public static List<EquipDataInfo> GetEquipCanRefine()
	{
		// A shallow copy: the list can be changed freely, but its entries are the bag's own
		// objects.
		return new List<EquipDataInfo>(equipsInBag);
	}

	public static EquipDataInfo GetEquipByKey(long key)
	{
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipBagInfo.key == key)
				return info;
		}
		return null;
	}

	/// <summary>
	/// Each piece is one entry, so this counts pieces, worn or not, rather than summing a count
	/// field.
	/// </summary>
	public static int GetEquipNumById(int id)
	{
		int count = 0;
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipBagInfo.equipId == id)
				count++;
		}
		return count;
	}

	/// <summary>
	/// Spare copies that can be spent as material: not worn, not strengthened and not refined.
	/// </summary>
	public static int GetNoRefineAndStrengthEquipCountByID(int id)
	{
		int count = 0;
		foreach (EquipDataInfo info in equipsInBag)
		{
			// heroKey 0 means unworn and lv 0 means unstrengthened; IsEquipRefine covers the grade
			// and the four refine values.
			if (info.equipBagInfo.equipId == id && info.equipBagInfo.heroKey == 0
				&& info.equipBagInfo.lv == 0 && !IsEquipRefine(info.equipBagInfo.key))
				count++;
		}
		return count;
	}

	public static bool HasEquipmentInBagByType(int type)
	{
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipTemplateVO != null && info.equipTemplateVO.equipType == type)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Slots 1 to 4 of the hero, indexed by equipType minus 1; empty slots stay null.
	/// </summary>
	public static EquipDataInfo[] GetEquipsOnHero(long heroKey)
	{
		// equipType must be 1 to 4 or the index throws; if two worn pieces share a type, the later
		// one in the bag wins.
		EquipDataInfo[] ret = new EquipDataInfo[4];
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipTemplateVO != null && info.equipBagInfo.heroKey == heroKey)
				ret[info.equipTemplateVO.equipType - 1] = info;
		}
		return ret;
	}

	public static EquipDataInfo GetEquipsInHeroPosition(EmEquipPosition pos, long heroKey)
	{
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipTemplateVO != null && info.equipTemplateVO.equipType == (int)pos && info.equipBagInfo.heroKey == heroKey)
				return info;
		}
		return null;
	}

	/// <summary>
	/// Unworn pieces of this slot that beat what the hero wears: higher grade, or the same grade
	/// with a higher level. If the hero wears nothing there, all unworn pieces of the slot.
	/// </summary>
	public static List<EquipDataInfo> GetStrongEquipsInHeroPosition(EmEquipPosition pos, long heroKey)
	{
		List<EquipDataInfo> list = new List<EquipDataInfo>();
		EquipDataInfo curInfo = null;
		foreach (EquipDataInfo info in equipsInBag)
		{
			if (info.equipTemplateVO == null || info.equipTemplateVO.equipType != (int)pos)
				continue;
			// If several worn pieces match the slot, the last one in the bag becomes curInfo;
			// pieces on other heroes go into neither.
			if (info.equipBagInfo.heroKey == heroKey)
				curInfo = info;
			else if (info.equipBagInfo.heroKey == 0)
				list.Add(info);
		}

		if (curInfo == null)
			return list;

		List<EquipDataInfo> ret = new List<EquipDataInfo>();
		foreach (EquipDataInfo info in list)
		{
			// Example: the worn piece is grade 3 lv 5. A spare of grade 3 lv 7 or grade 4 lv 0 is
			// kept; grade 3 lv 5 or grade 2 lv 10 is not.
			if (info.equipTemplateVO.grade > curInfo.equipTemplateVO.grade
				|| (info.equipTemplateVO.grade == curInfo.equipTemplateVO.grade && info.equipBagInfo.lv > curInfo.equipBagInfo.lv))
				ret.Add(info);
		}
		return ret;
	}

	/// <summary>
	/// Sends one unequip request per worn piece; the bag changes when the server's update arrives.
	/// </summary>
	public static void TakeOffEquipsInHero(long heroKey)
	{
		foreach (EquipDataInfo info in equipsInBag)
		{
			// Nothing here edits equipsInBag, so the sends do not disturb the foreach.
			if (info.equipBagInfo.heroKey == heroKey)
				EquipCGMessage.CG_Unsnatch_Equip(heroKey, info.equipBagInfo.key, true);
		}
	}

	#endregion

	#region 装备精炼

	public static EquipRefineInfo GetEquipRefineInfoByKey(long key)
	{
		EquipRefineInfo info;
		// A missing key leaves info null; unlike GetOrCreateRefineInfo, this never adds an entry.
		equipRefineInfos.TryGetValue(key, out info);
		return info;
	}

	public static int GetEquipRefineLev(long key)
	{
		EquipRefineInfo info = GetEquipRefineInfoByKey(key);
		if (info == null || info.equipFinishSuccinct == null)
			return 0;
		return info.equipFinishSuccinct.grade;
	}

	public static bool IsEquipRefine(long key)
	{
		EquipRefineInfo info = GetEquipRefineInfoByKey(key);
		if (info == null || info.equipFinishSuccinct == null)
			return false;
		EquipFinishSuccinct finish = info.equipFinishSuccinct;
		// The piece counts as refined if its grade is above 0 or any of the four kept values is
		// non-zero; a grade 0 piece with curValue2 of 3 counts.
		return finish.grade > 0 || finish.curValue1 != 0 || finish.curValue2 != 0 || finish.curValue3 != 0 || finish.curValue4 != 0;
	}

	/// <summary>
	/// The kept refine bonus of the piece for one attribute type: the values of every refine slot
	/// whose attribute is that type, and the slot's full limits of the grades passed (the values
	/// start again at a step up), as the equipment page's EquipRefiningAtt shows them.
	/// </summary>
	public static int GetEquipmentRefineAttValue(SuccinctTemplateVO attTemp, EquipRefineInfo attData, int refineType)
	{
		if (attTemp == null || attData == null || attData.equipFinishSuccinct == null)
			return 0;
		EquipFinishSuccinct finish = attData.equipFinishSuccinct;
		int value = 0;
		// Example: at grade 2 with succinct1 and succinct3 both matching, this adds curValue1 plus
		// GetTotal(2, limit1) and curValue3 plus GetTotal(2, limit3); slots that don't match add
		// nothing.
		if (attTemp.succinct1 == refineType) value += finish.curValue1 + EquipRefiningAtt.GetTotal(finish.grade, attTemp.limit1);
		if (attTemp.succinct2 == refineType) value += finish.curValue2 + EquipRefiningAtt.GetTotal(finish.grade, attTemp.limit2);
		if (attTemp.succinct3 == refineType) value += finish.curValue3 + EquipRefiningAtt.GetTotal(finish.grade, attTemp.limit3);
		if (attTemp.succinct4 == refineType) value += finish.curValue4 + EquipRefiningAtt.GetTotal(finish.grade, attTemp.limit4);
		return value;
	}

	public static void ReceiveEquipRefineDatas(GC_Equip_SuccinctInfo_Msg msg)
	{
		// Full refresh: clearing first drops keys absent from the message, and the finished and
		// current data of one key merge into one entry.
		equipRefineInfos.Clear();
		foreach (EquipFinishSuccinct finish in msg.equipFinishSuccinctList)
			GetOrCreateRefineInfo(finish.key).equipFinishSuccinct = finish;
		foreach (EquipCurSuccinct cur in msg.equipCurSuccinctList)
			GetOrCreateRefineInfo(cur.key).equipCurSuccinct = cur;

		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	public static void UpdateEquipRefineDatas(GC_Succinct_Equip_Msg msg)
	{
		// Only the current part is replaced; the piece's finished data stays as it was.
		GetOrCreateRefineInfo(msg.equipCurSuccinct.key).equipCurSuccinct = msg.equipCurSuccinct;
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	public static void UpdateEquipRefineDatas(GC_SuccinctConfirm_Equip_Msg msg)
	{
		GetOrCreateRefineInfo(msg.equipFinishSuccinct.key).equipFinishSuccinct = msg.equipFinishSuccinct;
		// After a confirm the piece holds a blank current record that carries only the key, so the
		// earlier current values are gone.
		GetOrCreateRefineInfo(msg.equipFinishSuccinct.key).equipCurSuccinct = new EquipCurSuccinct { key = msg.equipFinishSuccinct.key };
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	public static void UpdateEquipRefineDatas(GC_SuccinctPromotion_Equip_Msg msg)
	{
		GetOrCreateRefineInfo(msg.equipFinishSuccinct.key).equipFinishSuccinct = msg.equipFinishSuccinct;
		GetOrCreateRefineInfo(msg.equipFinishSuccinct.key).equipCurSuccinct = new EquipCurSuccinct { key = msg.equipFinishSuccinct.key };
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
		// The refining page shows the new grade in its success dialog.
		if (UIEquipEnhanceAndRefiningPanel.instance != null)
			UIEquipEnhanceAndRefiningPanel.instance.refiningPanel.OrnamentRefineUped(GetOrCreateRefineInfo(msg.equipFinishSuccinct.key));
	}

	private static EquipRefineInfo GetOrCreateRefineInfo(long key)
	{
		EquipRefineInfo info;
		if (!equipRefineInfos.TryGetValue(key, out info))
		{
			info = new EquipRefineInfo();
			equipRefineInfos.Add(key, info);
		}
		return info;
	}

	#endregion

	#region 服务器数据

	public static void ReceiveEquipInBag(GC_Show_EquipBagInfo_List_Msg msg)
	{
		// Full list: the bag is rebuilt, dropping every old wrapper and its fight value.
		equipsInBag.Clear();
		foreach (EquipBagInfo info in msg.showEquipBagList)
			equipsInBag.Add(TurnEquipDataType(info));

		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
	}

	public static void UpdateEquipInBag(GC_UpDate_EquipBagInfo_List_Msg msg)
	{
		foreach (EquipBagInfo info in msg.updateEquipBagList)
		{
			// old is looked up before the branch, but the add case ignores it, so adding a key
			// already held makes a second entry while GetEquipByKey still returns the first.
			EquipDataInfo old = GetEquipByKey(info.key);
			if (msg.statusType == UpdateDelete)
			{
				if (old != null)
					equipsInBag.Remove(old);
			}
			else if (msg.statusType == UpdateAdd)
			{
				equipsInBag.Add(TurnEquipDataType(info));
			}
			else if (msg.statusType == UpdateModify)
			{
				if (old != null)
					old.equipBagInfo = info;
			}
		}

		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
	}

	public static void ReceiveItemOrFragmentInBag(GC_Show_ItemBagInfo_List_Msg msg)
	{
		if (msg.bagType == Fragment)
		{
			fragmentsInBag.Clear();
			foreach (ItemBagInfo info in msg.showItemBagList)
				fragmentsInBag.Add(TurnFragmentDataType(info));
		}
		else
		{
			itemsInBag.Clear();
			foreach (ItemBagInfo info in msg.showItemBagList)
				itemsInBag.Add(TurnItemDataType(info));
		}

		DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);
	}

	/// <summary>
	/// Each entry carries the new count of its key: a new key is added, a count of 0 removes it.
	/// </summary>
	public static void UpdateItemOrFragmentInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
	{
		foreach (ItemBagInfo info in msg.updateItemBagList)
		{
			if (msg.bagType == Fragment)
			{
				int index = fragmentsInBag.FindIndex(f => f.fragmentBagInfo.key == info.key);
				// Held with a count of 0 or less removes the entry; held otherwise replaces the
				// record; not held with a count above 0 adds it; not held with a count of 0 is
				// ignored.
				if (index >= 0 && info.count <= 0)
					fragmentsInBag.RemoveAt(index);
				else if (index >= 0)
					fragmentsInBag[index].fragmentBagInfo = info;
				else if (info.count > 0)
					fragmentsInBag.Add(TurnFragmentDataType(info));
			}
			else
			{
				int index = itemsInBag.FindIndex(i => i.itemBagInfo.key == info.key);
				if (index >= 0 && info.count <= 0)
					itemsInBag.RemoveAt(index);
				else if (index >= 0)
					itemsInBag[index].itemBagInfo = info;
				else if (info.count > 0)
					itemsInBag.Add(TurnItemDataType(info));
			}
		}

		DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);
	}

	private static EquipDataInfo TurnEquipDataType(EquipBagInfo info)
	{
		EquipDataInfo ret = new EquipDataInfo();
		ret.equipBagInfo = info;
		ret.equipTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.equipId);
		if (ret.equipTemplateVO == null)
			Debug.LogError("客户端装备表里没有服务器发过来的ID = " + info.equipId + "的装备");
		else
			ret.fight = ret.GetEquipPower();
		return ret;
	}

	private static ItemDataInfo TurnItemDataType(ItemBagInfo info)
	{
		ItemDataInfo ret = new ItemDataInfo();
		ret.itemBagInfo = info;
		ret.itemTemplateVO = StaticDataCenter.GetItemTemplateVO(info.itemId);
		return ret;
	}

	private static FragmentDataInfo TurnFragmentDataType(ItemBagInfo info)
	{
		FragmentDataInfo ret = new FragmentDataInfo();
		ret.fragmentBagInfo = info;
		// Fragments take their template from the equipment table by itemId.
		ret.fragmentTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.itemId);
		return ret;
	}

	#endregion

	public static void RemoveAllData()
	{
		isHeroGiftBagUsed = false;
		equipsInBag.Clear();
		itemsInBag.Clear();
		fragmentsInBag.Clear();
		equipRefineInfos.Clear();

		// Drops data and callbacks for all three types this class notifies.
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_IN_SLOT);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ITEM_IN_SLOT);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_REFINE_DATA);
	}
}
