/*
 * Keeps the player's heroes, hero fragments, helper heroes and fate data in static lists filled
 * from server messages, and answers queries for panels. Hero list messages update entries matched
 * by key, then fire level-up, star, equipment, advance and compound events by comparing old and
 * new data before overwriting, then re-sort by a computed sortValue. Fragment data carries a
 * compoundability flag and a sortValue that depend on which heroes are owned, so removing heroes
 * recalculates them. Request methods send a message to the server and leave flags or ids for the
 * next received hero list to consume. Template-driven helpers compute skill growth lines, upgrade
 * and advance eligibility, and fate links between equipment and heroes.
 */
using System;
using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;

// singleton
// 这个SingleTon是静态变量
public static class HeroDataCenter 
{
	/// <summary>
	/// Helper heroes; SetHeroHelpList can replace this reference with a caller's list.
	/// </summary>
	static List<HeroHelpInfo> heroHelpList = new List<HeroHelpInfo>();
	static List<HeroData> heroDataList = new List<HeroData>();		// 所有英雄列表
	static List<HeroDebrisData> heroDebrisDataList = new List<HeroDebrisData>();

	public static bool isPlayerStrenthedHero = false;
	public static int compoundedHeroId = 0;
	public static int equipmentChangedHeroId = 0;
	/// <summary>
	/// Hero id whose next list update fires OnHeroAdvanced; reset to 0 once used.
	/// </summary>
	public static int advancedHeroHeorId = 0;

	// 正则配置
	public static List<FateItemData> newEnabledFateList = null;				// 可以触发的正则列表
	public static List<int> newGetHeroList = new List<int>();				// 获得的英雄id，其状态考虑的更复杂

	// 状态紫装ID到未完成正则dict
	static Dictionary<int, List<StoryTemplateVO>> equipmentFateDict = null;		// 装备到正则模板的Dictionary

	/// <summary>
	/// Resets the per-panel flags so stale values from an earlier visit do not fire events on the
	/// next hero list.
	/// </summary>
	public static void OnPanelOpened()
	{
		HeroDataCenter.compoundedHeroId = 0;
		HeroDataCenter.isPlayerStrenthedHero = false;
		HeroDataCenter.equipmentChangedHeroId = 0;
	}

	/// <summary>
	/// debrisId / 100 gives the hero id, e.g. fragment 123401 for hero 1234. The stored id makes
	/// the next received hero list open the compose panel when a new hero with that id appears.
	/// </summary>
	public static void CompoundHero(int debrisId, long debrisKey)
	{
		HeronewCGMessage.CG_Compose_HeroInfo(debrisKey);
		HeroDataCenter.compoundedHeroId = debrisId / 100;
	}

	public static void AddVanceHero(long id)
	{
        HeronewCGMessage.CG_UpTrait_HeroInfo(id);
	}

	/// <summary>
	/// The flag makes the next received hero list call HeroStrengthed once.
	/// </summary>
	public static void EatDrug(long key, bool isAutomatic)
	{
        HeronewCGMessage.CG_LevelUp_HeroInfo(key, isAutomatic ? 1 : 0);
		HeroDataCenter.isPlayerStrenthedHero = true;
	}

	public static void OnKeyPutOn(long key)
	{
		EquipCGMessage.CG_QuickDress_Equip(key);
	}

	/// <summary>
	/// Merges a hero list into heroDataList by key. Existing heroes are replaced after their change
	/// events fire, unknown keys are appended, and heroes with no template are skipped entirely.
	/// The red-point checks and the final sort run once for the whole message.
	/// </summary>
	public static void OnHeroDetailedListReceived(GC_HeroDetailedList_Show_Msg msg)
	{
		// 警告：这个强化标识一定要写在英雄字段刷新对比之前。
		if (isPlayerStrenthedHero)
		{
			HeroStrengthed();
			isPlayerStrenthedHero = false;
		}

		// Declared outside the loop so the value left after the key search tells whether a match
		// was found.
		int i = 0;
		List<HeroData> newHeroes = new List<HeroData>();

		foreach (HeroAttributeBean data in msg.showHeroDetailedList)
		{
			// 如果这个英雄ID对应的模板不存在，则忽略它
			HeroTemplateVO tmpl = StaticDataCenter.GetHeroTemplate(data.heroId);
			if (tmpl == null)
			{
				continue;
			}

			// 遍历查找原有英雄数据 若找到相同英雄ID 则用新数据替换之
			for (i = 0; i < heroDataList.Count; i++)
			{
				HeroData heroData = heroDataList[i];

				// Matching is by the unique key, not by heroId, so two copies of one hero stay
				// separate and a hero whose heroId changes keeps its entry.
				if (heroData.heroServerData.key == data.key)
				{
					// 升级效果
					if (heroData.heroServerData.lv < data.lv)
					{
						HeroLevelUped(heroData.heroServerData, data);
					}
					// 升星效果
					if (heroData.heroServerData.traitLv != data.traitLv)
					{
						HeroStarUped(heroData.heroServerData, data);
					}

					// The cached template is swapped only when the heroId for this key changes;
					// tmpl was already looked up for the new heroId.
					if (heroData.heroServerData.heroId != data.heroId)
					{
						heroData.heroTmpl = tmpl;
					}

					// 9.装备更改，武将得到新属性
					if (data.heroId == equipmentChangedHeroId)
					{
						equipmentChangedHeroId = 0;
						OnHeroEquipmentChanged(heroData.heroServerData, data);
					}

					if (data.heroId == advancedHeroHeorId)
					{
						advancedHeroHeorId = 0;
						HeroDataCenter.OnHeroAdvanced(heroData.heroServerData, data);
					}

					// 1.设置武将新数据
					heroData.heroServerData = data;
					// sortValue is recomputed from the new fightPower; the list is re-sorted only
					// after the whole message.
					CalculateHeroSortValue(heroData);
					break;
				}
			}

			// 如果循环完成，没有发现相同英雄ID，则添加之
			if (i >= heroDataList.Count)
			{
				HeroData heroData = new HeroData();
				heroData.heroServerData = data;
				heroData.heroTmpl = tmpl;

				CalculateHeroSortValue(heroData);
				heroDataList.Add(heroData);
				newHeroes.Add(heroData);

				if (heroData.heroTmpl == null)
				{
					Debug.LogError(string.Format("hero template id = {0} could not found", data.heroId));
				}

				// Fires the compose effect once for the hero id stored by CompoundHero, then
				// clears it.
				if (data.heroId == compoundedHeroId)
				{
					compoundedHeroId = 0;
					OnHeroCompouned(data);
				}
			}
		}

        // Receives only the heroes appended by this message.
        RedPointManager.GetInstance().HeroHasNewPurple(newHeroes);
        RedPointManager.GetInstance().FormationCouldSendHero();

		// 统一排序
		SortHeroList(heroDataList);
	}

	/// <summary>
	/// Removes each decomposed hero by key, then recomputes fragment flags and sort values, because
	/// a fragment's compound state depends on which heroes are owned.
	/// </summary>
	public static void OnHeroDecomposeListReceived(GC_HeroDecomposeList_Msg msg)
	{
		// 遍历分解列表
		int i = 0;
		foreach (HeroDecompose bean in msg.heroDecomposeList)
		{
			// 遍历查找原有英雄数据 若找到相同英雄ID 则用新数据替换之
			for (i = 0; i < heroDataList.Count; i++)
			{
				HeroData heroData = heroDataList[i];
				if (heroData.heroServerData.key == bean.key)
				{
					heroDataList.RemoveAt(i);
					break;
				}
			}
		}

        RecalculateDebrisSortValue();

        RedPointManager.GetInstance().FormationCouldSendHero();
	}

	/// <summary>
	/// Rebuilds the fragment list from scratch; the list is not sorted here, so SortHeroDebrisList
	/// must be called to order it.
	/// </summary>
	public static void OnHeroDebrisListReceived(List<HeroFragmentMsgBean> beanList)
	{
		// 重置碎片列表
		heroDebrisDataList.Clear();
		foreach (HeroFragmentMsgBean data in beanList)
		{
			// 创建英雄碎片数据实体并添加到管理列表
			HeroDebrisData debrisData = new HeroDebrisData();
			debrisData.heroDebrisServerData = data;
			debrisData.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(data.heroFragmentId);	// 绑定模板数据
			heroDebrisDataList.Add(debrisData);

			// Must run before the sort value, because CalculateHeroDebrisSortValue adds a bonus
			// when couldCompound is set.
			JudgeHeroDebrisCouldCompound(debrisData);
			CalculateHeroDebrisSortValue(debrisData);
            
			if (debrisData.heroDebrisTmpl == null)
			{
				Debug.LogError(string.Format("hero debris template id = {0} could not found", data.heroFragmentId));
			}
		}

		// 这个代码在碎片初始化的时候发生，当碎片列表还没刷新时
		if (UIHeroPanel.instance != null)
		{
			UIHeroPanel.instance.RefreshDebrisList();
		}
	}

	/// <summary>武将技能数据</summary>
	public static void OnHeroSkillDataReceived(GC_HeroSkill_Show_Msg bean)
	{
		// 遍历查找原有英雄数据 若找到相同英雄ID 则更新技能
		for (int i = 0; i < heroDataList.Count; i++)
		{
			// Only the skill list is replaced; other hero fields and sortValue stay as they were.
			if (heroDataList[i].heroServerData.key == bean.heroKey)
			{
				heroDataList[i].heroServerData.heroSkillList = bean.heroSkillList;
				break;
			}
		}

		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnHeroDataUpdated();
		}
	}

	/// <summary>
	/// Applies fragment changes by status. REMOVE deletes the first fragment with that fragment id,
	/// NEW appends a fragment, and UPDATE copies only the count into the fragment with the same key
	/// and re-judges it. Other status values are ignored, and the list is not re-sorted.
	/// </summary>
	public static void OnUpdateDebrisList(GC_Update_HeroFragment_Info_Msg msg)
	{
		foreach (HeroFragmentMsgBean data in msg.updateHeroFragmentList)
		{
			HeroDebrisData debrisData = null;
			// 删除碎片
			if (data.statusType == (int)HeroFragmentStatusType.REMOVE_FRAGMENT)
			{
				// Removal matches heroFragmentId, while UPDATE below matches key.
				RemoveHeroDebris(data.heroFragmentId);
			}
			// 增加碎片
			else if (data.statusType == (int)HeroFragmentStatusType.NEW_FRAGMENT)
			{
				// 创建英雄碎片数据实体并添加到管理列表
				debrisData = new HeroDebrisData();
				debrisData.heroDebrisServerData = data;
				debrisData.heroDebrisTmpl = StaticDataCenter.GetHeroFragmentTemplate(data.heroFragmentId);	// 绑定模板数据
				heroDebrisDataList.Add(debrisData);

				JudgeHeroDebrisCouldCompound(debrisData);
				CalculateHeroDebrisSortValue(debrisData);
                
				if (debrisData.heroDebrisTmpl == null)
				{
					Debug.LogError(string.Format("hero debris template id = {0} could not found", data.heroFragmentId));
				}
			}
			// 更新碎片
			else if (data.statusType == (int)HeroFragmentStatusType.UPDATE_FRAGMENT)
			{
				// 遍历查找原有碎片数据
				for (int j = 0; j < heroDebrisDataList.Count; j++)
				{
					debrisData = heroDebrisDataList[j];
					if (debrisData.heroDebrisServerData.key == data.key)
					{
						debrisData.heroDebrisServerData.count = data.count;
						JudgeHeroDebrisCouldCompound(debrisData);
						CalculateHeroDebrisSortValue(debrisData);
						break;
					}
				}
			}
		}

		// 这个代码在碎片更新的时候发生，当碎片列表已经刷新过，肯定有UIHeroPanel
		if (UIHeroPanel.instance != null)
		{
			UIHeroPanel.instance.RefreshDebrisList();
		}
	}

	/// <summary>
	/// Only the first matching fragment is removed; nothing happens when none matches.
	/// </summary>
	static void RemoveHeroDebris(int debrisID)
	{
		for (int i = 0; i < heroDebrisDataList.Count; i++)
		{
			if (heroDebrisDataList[i].heroDebrisServerData.heroFragmentId == debrisID)
			{
				heroDebrisDataList.RemoveAt(i);
				break;
			}
		}
	}

	// 正则
	public static void OnHeroFateDataReceived(GC_Update_HeroFate_Info_Msg msg)
	{
		// 不在主城，忽略正则
        if (!Main.IsInCity())
		{
			return;
		}

		if (FormationPanel.instance != null)
		{
			return;
		}

		newEnabledFateList = UIFateTriggerPanel.GetFateItemDataList(msg.updateHeroFateList);
		// An empty result is stored as null, so readers need only a null check to know there is
		// nothing to show.
		if (newEnabledFateList.Count == 0)
		{
			newEnabledFateList = null;
		}

	}

	// 武将升级事件
	public static void HeroLevelUped(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnHeroLevelUp (oldData, newData);
		}
	}

	public static void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.HeroStarUped (oldData, newData);
		}
	}

	public static void HeroStrengthed()
	{
		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnHeroStrengthed ();
		}
	}

	/// <summary>武将碎片合成成功出武将了</summary>
	public static void OnHeroCompouned(HeroAttributeBean bean)
	{
		// Builds a temporary HeroData for the compose panel; it is not added to heroDataList,
		// which already received this hero in OnHeroDetailedListReceived.
		HeroData newHero = new HeroData();
		newHero.heroServerData = bean;
		newHero.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(bean.heroId);
		UIHeroComposePanel panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroComposeUIPanel") as UIHeroComposePanel;
		panel.ShowHero(newHero);

		// Only the newest compounded hero is kept in this list.
		newGetHeroList.Clear();
		newGetHeroList.Add(bean.heroId);

		// Marks the hero for the city scene only when a harem template exists for its id.
		if (HaremTemplateVODataCenter.GetTemplateVO(bean.heroId, false) != null)
		{
			LevelManagerCity.newHaremHeroId = bean.heroId;
		}
	}

	/// <summary>武将装备穿戴和更换装备事件</summary>
	public static void OnHeroEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnEquipmentChanged(oldData, newData);
		}

		if (FormationPanel.instance != null)
		{
			FormationPanel.instance.OnEquipmentChanged(oldData, newData);
		}
	}

	public static void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		if (UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnHeroAdvanced(oldData, newData);
		}
	}

	/// <summary>
	/// null clears the current list in place, so anyone holding it sees it empty; a non-null list
	/// becomes the stored reference itself.
	/// </summary>
	public static void SetHeroHelpList(List<HeroHelpInfo> list)
	{
		if (list == null)
		{
			heroHelpList.Clear();
		}
		else
		{
			heroHelpList = list;
		}
	}

	public static List<HeroHelpInfo> GetHeroHelpList()
	{
		return heroHelpList;
	}

	/// <summary>
	/// Returns the first helper whose heroDetailed.heroId matches, or null.
	/// </summary>
	public static HeroHelpInfo GetHeroHelpInfoByHeroId(int heroId)
	{
		foreach (HeroHelpInfo helpInfo in heroHelpList)
		{
			if (helpInfo.heroDetailed.heroId == heroId)
			{
				return helpInfo;
			}
		}

		return null;
	}

    /// <summary>
    /// Returns the live list, so callers see later updates and sorting; Clear swaps in a new list,
    /// which leaves old references with old data.
    /// </summary>
    public static List<HeroData> GetHeroData()
    {
        return heroDataList;
    }

    public static int GetHeroDataCount()
    {
        return heroDataList.Count;
    }

    /// <summary>
    /// Out-of-range indexes return null instead of throwing.
    /// </summary>
    public static HeroData GetHeroDataByIndex(int index)
    {
        if (index < 0 || index >= heroDataList.Count)
        {
            return null;
        }

        return heroDataList[index];
    }

	public static HeroDebrisData GetHeroDebrisDataByIndex(int index)
	{
		if (index < 0 || index >= heroDebrisDataList.Count)
		{
			return null;
		}

		return heroDebrisDataList[index];
	}

    /// <summary>判断是否拥有指定ID的武将</summary>
    /// <returns>如果拥有返回key 未拥有返回0</returns>
    public static long IsHeroOwned_HeroID(int heroID)
    {
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.heroId == heroID)
                return heroData.heroServerData.key;
        }

        return 0;
    }

    /// <summary>根据已拥有的英雄游历成长线</summary>
    /// <returns>是否拥有当前英雄成长线上的任意英雄</returns>
    public static bool IsHeroOwned_Reincarnation(int heroID)
    {
        // Builds the hero's growth line and returns true if any owned hero's heroId is on it;
        // returns false when the hero has no template.
        List<int> list = GetReincarnationList(heroID);
        if (list == null)
            return false;

        foreach (HeroData heroData in heroDataList)
        {
            int currentID = heroData.heroServerData.heroId;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == currentID)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Without a base hero, the line is just the given id. Otherwise it starts at baseheroID and
    /// follows reincarnationhero ids until one is 0 or below or has no template; e.g. base 101,
    /// whose reincarnationhero is 201, whose own is 0, gives [101, 201]. The given heroID is
    /// included only if it lies on that chain.
    /// </summary>
    public static List<int> GetReincarnationList(int heroID)
    {
        // 首先找出当前英雄模板数据
        HeroTemplateVO tmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID);
        if (tmpl == null)
            return null;

        // 逐级游历转生结果 直至具有一个baseheroid的英雄
        List<int> list = new List<int>();
        int id = 0;
        if (tmpl.baseheroID > 0)
        {
            id = tmpl.baseheroID;
            while (id > 0)
            {
                list.Add(id);
                // 游历下一个可能的转生英雄
                tmpl = HeroTemplateVODataCenter.GetTemplateVO(id);
                if (tmpl == null)
                    break;
                id = tmpl.reincarnationhero;
            }
        }
        else
        {
            list.Add(heroID);
        }
        return list;
    }

    /// <summary>通过服务端数据ID获取指定英雄数据</summary>
    public static HeroData GetHeroDataByHeroId(int heroId)
    {
        foreach (HeroData heroData in heroDataList)
        {
            if (heroData.heroServerData.heroId == heroId)
                return heroData;
        }
        return null;
    }

	public static HeroData GetHeroDataByHeroKey(long heroKey)
	{
		foreach (HeroData heroData in heroDataList)
		{
			if (heroData.heroServerData.key == heroKey)
			{
				return heroData;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns -1 when no hero has this id; the index refers to the current sorted order and
	/// changes after re-sorting.
	/// </summary>
	public static int GetHeroIndexByHeroId(int heroId)
	{
		for (int i = 0; i < heroDataList.Count; i++)
		{
			if (heroDataList[i].heroServerData.heroId == heroId)
			{
				return i;
			}
		}

		return -1;
	}

    /// <summary>获取PvP阵容上的所有英雄数据列表</summary>
    public static List<HeroData> GetPvPHeroData()
    {
        List<HeroData> list = new List<HeroData>();
        foreach (HeroData heroData in heroDataList)
        {
            if (ArenaDataCenter.IsOnPvPFormation(heroData))
            {
                list.Add(heroData);
            }
        }
        return list;
    }

	public static List<HeroDebrisData> GetHeroDebrisData()
	{
		return heroDebrisDataList;
	}

	public static int GetHeroDebrisDataCount()
	{
		return heroDebrisDataList.Count;
	}

	/// <summary>
	/// Returns the count of the first fragment with that id, or 0 when none is held.
	/// </summary>
	public static int GetHeroDebrisCountByID(int id)
	{
		foreach (HeroDebrisData data in heroDebrisDataList)
		{
			if (data.heroDebrisServerData.heroFragmentId == id)
			{
				return data.heroDebrisServerData.count;
			}
		}

		return 0;
	}

	/// <summary>
	/// Index of the first compoundable fragment in the current list order, or -1. After
	/// SortHeroDebrisList, this is the highest-ranked one, because the compound bonus dominates
	/// sortValue.
	/// </summary>
	public static int GetFisrtCompoundableFramentIndex()
	{
		for (int i = 0; i < heroDebrisDataList.Count; i++)
		{
			if (heroDebrisDataList[i].couldCompound)
			{
				return i;
			}
		}

		return -1;
	}

    /// <summary>对英雄数据列表进行排序</summary>
    /// <param name='dataList'>待排序的英雄列表</param>
    public static void SortHeroList(List<HeroData> dataList)
    {
        // Sorts the cached heroDataList in place, highest sortValue first.
        heroDataList.Sort(HeroSortFunc);
    }

	public static void SortHeroDebrisList()
	{
		heroDebrisDataList.Sort(HeroDebrisSortFunc);
	}

	/// <summary>
	/// Call this after ownership changes. The compound flag must be refreshed before the sort value
	/// that depends on it, and the list itself is not re-sorted.
	/// </summary>
	public static void RecalculateDebrisSortValue()
	{
		foreach (HeroDebrisData data in heroDebrisDataList)
		{
			JudgeHeroDebrisCouldCompound(data);
			CalculateHeroDebrisSortValue(data);
		}
	}

	/// <summary>
	/// Orders by descending fightPower; usable as a Comparison for List.Sort.
	/// </summary>
	public static int SortHeroByPower(HeroData heroA, HeroData heroB)
	{
		return -heroA.heroServerData.fightPower.CompareTo(heroB.heroServerData.fightPower);
	}

	static int HeroSortFunc(HeroData heroA, HeroData heroB)
	{
		return -heroA.sortValue.CompareTo(heroB.sortValue);
	}

	static int HeroDebrisSortFunc(HeroDebrisData debrisA, HeroDebrisData debrisB)
	{
		return -debrisA.sortValue.CompareTo(debrisB.sortValue);
	}

	/// <summary>
	/// Grade outweighs fight power: grade 3 with power 50000 gives 30000050000, and reincarnating
	/// heroes of grade 3 or lower get 1000000000 more, i.e. 31000050000. The grade step of
	/// 10000000000 keeps grades apart as long as power plus that bonus stays below it. sortValue is
	/// left unchanged when the template is missing.
	/// </summary>
	static void CalculateHeroSortValue(HeroData data)
	{
		if (data.heroTmpl != null)
		{
			data.sortValue = data.heroTmpl.grade * 10000000000 + data.heroServerData.fightPower;
			if (data.heroTmpl.reincarnation != (int)HeroReincarnationType.NoReincarnation && data.heroTmpl.grade <= 3)
			{
				data.sortValue += 1000000000;
			}
		}
	}

	static void CalculateHeroDebrisSortValue(HeroDebrisData data)
	{
		if (data.heroDebrisTmpl != null)
		{
			// e.g. grade 2, count 30 and fragment id 10101 give 2000000000000 + 3000000000 + 10101
			// = 2003000010101; grade outranks count, and count outranks id.
			data.sortValue = data.heroDebrisTmpl.grade * 1000000000000 + data.heroDebrisServerData.count * 100000000L + data.heroDebrisServerData.heroFragmentId;
		}

		// Puts compoundable fragments ahead of the others when sorted descending, as long as grade
		// stays below 10; e.g. 2003000010101 becomes 12003000010101.
		if (data.couldCompound)
		{
			data.sortValue += 10000000000000;
		}
	}

	/// <summary>计算碎片是否可合成</summary>
	static void JudgeHeroDebrisCouldCompound(HeroDebrisData d)
	{
        // 角色是否已拥有 游历的结果
		bool heroOwned = IsHeroOwned_Reincarnation(d.heroDebrisServerData.heroFragmentId / 100);
		// 碎片数量满足成长线要求
		bool debrisEnoughed = false;
		if (d.heroDebrisTmpl != null)
		{
			debrisEnoughed = (d.heroDebrisServerData.count >= d.heroDebrisTmpl.synthesis);
		}

		// A fragment is compoundable only when no hero on the growth line of hero id (fragment id
		// / 100) is owned and the count reaches the template's synthesis amount; without a
		// template it is never compoundable.
		d.couldCompound = !heroOwned && debrisEnoughed;
	}

	/// <summary>这个函数返回的是一个武将的所有可升级技能</summary>
	/// <returns>返回的List一定返回正确的英雄ID，如果英雄ID对应的模板为空，那么返回空List</returns>
	/// <param name="heroID">英雄ID</param>
	/// <param name="stratum">表示此刻已拥有的技能最高成长阶，如果没拥有技能，则此值为-1</param>
	public static List<HeroUpgradeInstruction> GetAllSkillText(int heroID, int stratum)
	{
		// Walks the growth line from the base template through each reincarnationhero and collects
		// the growup skill templates at id heroID * 100 + j, for j up to each template's capped
		// growth limit. Missing growup ids are skipped. A missing hero or base template logs an
		// error and returns the empty list.
		List<HeroUpgradeInstruction> list = new List<HeroUpgradeInstruction>();
		// 收集从当前英雄到它转生之前的英雄的各个技能描述


		// hero数据
		HeroTemplateVO heroTmpl = StaticDataCenter.GetHeroTemplate(heroID);
		if (heroTmpl == null)
		{
			Debug.LogError("hero template id = " + heroID + " is not found");
			return list;
		}

		HeroTemplateVO baseHeroTmpl = null; 
		if (heroTmpl.baseheroID != 0)
		{
			baseHeroTmpl = StaticDataCenter.GetHeroTemplate(heroTmpl.baseheroID);
		}
		else
		{
			baseHeroTmpl = heroTmpl;
		}

		if (baseHeroTmpl == null)
		{
			Debug.LogErrorFormat("hero template id = {0} is not found", heroTmpl.baseheroID);
			return list;
		}
		
		// 遍历转生系
		HeroTemplateVO tmplVO = baseHeroTmpl;
		while (tmplVO != null)
		{
			// 武将对应阵面的技能信息
			int growupLimit = HeroDataCenter.GetGrowupLimit(tmplVO.grade);
            // Caps the grade limit below the reincarnation star; e.g. a limit of 10 with
            // reincarnationstar1 6 becomes 5.
            if (tmplVO.reincarnationstar1 > 0 && growupLimit > tmplVO.reincarnationstar1 - 1)
            {
                growupLimit = tmplVO.reincarnationstar1 - 1;
            }

			int j = (tmplVO == baseHeroTmpl) ? 1 : 0;	// 只有第一次循环，j才等于1，其余基本英雄数据（如生命等）不需要取出，只需要内部技能
			int growupStart = tmplVO.heroID * 100;
			for (; j <= growupLimit; j++)
			{
				// 英雄成长线后天技能数据
				GrowupskillTemplateVO growupTmplVO = StaticDataCenter.GetGrowupskillTemplateVO(growupStart + j);
				if (growupTmplVO != null)
				{
					HeroUpgradeInstruction upgradeInstruct = new HeroUpgradeInstruction();
					upgradeInstruct.heroTmpl = tmplVO;
					upgradeInstruct.growupTmpl = growupTmplVO;

					// 对已经学会的技能描述，需要额外维护，即时人物转生了，我们主角放养的战力也不能降低
					if (tmplVO.grade > heroTmpl.grade || (tmplVO.grade == heroTmpl.grade && j > stratum))
					{
						// For a stratum of 2 on the hero's own grade, j 1 and 2 are GOT, j 3 is
						// NEXT_AVAILIBLE, and j 4 and above are NOT_AVAILIBLE; entries from higher
						// grades are not yet got. Only entries that are not yet got receive text.
						upgradeInstruct.text = string.Format("{0}{1}", StormLocalization.Get(growupTmplVO.prompt), StormLocalization.Get(growupTmplVO.risingStar));
						// 如果：自己当前等级不是满级 && 当前技能阶别是自己现在所属的，描述是+1阶技能，则状态是告诉用户可以继续升级
						if (heroTmpl.grade == tmplVO.grade && j == stratum + 1)
						{
							upgradeInstruct.status = (int)HeroUpgradeConstants.HERO_UPGRADE_STATUS_NEXT_AVAILIBLE;
						}
						// 否则如果：主角现在是转生后人物的最后一级 && 现在查阅技能描述是查阅的年轻版主角的基态技能（即2阶？），则状态也是告诉用户可以继续升级
						else if (heroTmpl.grade == tmplVO.grade + 1 && j == growupLimit)
						{
							upgradeInstruct.status = (int)HeroUpgradeConstants.HERO_UPGRADE_STATUS_NEXT_AVAILIBLE;
						}
						// 否则：是未解锁的后续技能描述
						else
						{
							upgradeInstruct.status = (int)HeroUpgradeConstants.HERO_UPGRADE_STATUS_NOT_AVAILIBLE;
						}
					}
					// 状态则是已获得
					else
					{
						upgradeInstruct.status = (int)HeroUpgradeConstants.HERO_UPGRADE_STATUS_GOT;
					}

					list.Add(upgradeInstruct);
				}
			}

			// 找出下一转生的英雄，继续运行。
			if (tmplVO.reincarnationhero > 0)
			{
				tmplVO = HeroTemplateVODataCenter.GetTemplateVO(tmplVO.reincarnationhero);
			}
			else
			{
				tmplVO = null;
			}
		}

		return list;
	}

	/// <summary>这个函数用来表示英雄技能在它成长线中第几阶获得</summary>
	/// <returns>尽管这个是个概率函数，但是这是一定能取到有效值的，否则就是模板配置错误</returns>
	/// <param name="heroID">此刻技能的主人</param>
	/// <param name="skillOrder">1, 2, 3为被动技能，4，5，6为主动技能</param>
	public static int GetOpenStratum(int heroID, int skillOrder)
	{
		// 根据此刻的技能序Order推算当前技能Id
		string currentGrowupId = skillOrder.ToString();
		// Scans growup ids heroID * 100 + j and returns the first j whose template's skillOpen
		// contains the skill order, or ASSERT_ERROR when none does. The start of j depends on the
		// thousands digit of the id: for heroID 20102, (20102 / 1000) % 10 is 0, so scanning
		// starts at 1; for 25102 it is 5, so scanning starts at 0.
		int growupStart = heroID * 100;

        int j = 0;
        // 转生英雄默认已开启技能不要
        if ((heroID / 1000) % 10 == 0)
        {
            j = 1;
        }
        for (; j < (int)HeroUpgradeConstants.HERO_GROWUP_UPPER_LIMIT; j++)
		{
			// 英雄成长线后天技能数据
			GrowupskillTemplateVO growupTmplVO = StaticDataCenter.GetGrowupskillTemplateVO(growupStart + j);
			// 与老版代码相比，最严格的匹配是用Id找一对一关系，但是由于严格2-3才开启装备技能，所以不得不匹配
			// 这里逻辑改动，首先作strong type匹配，生效则返回
			if (growupTmplVO != null && growupTmplVO.ID == growupStart + j && growupTmplVO.skillOpen.Contains(currentGrowupId))
			{
				return j;
			}
		}
		
		return (int)HeroUpgradeConstants.ASSERT_ERROR;
	}

	public static int GetUpgradeStratum(int heroID, int heroStratum, int skillOrder)
	{
		return 0;
	}

	/// <summary>
	/// Returns null for a null hero, missing server data or a missing skill list, as well as when
	/// no skill has this id.
	/// </summary>
	public static HeroSkill GetSkillDataInHeroData(HeroData _heroData, int skillID)
	{
		if (_heroData == null)
			return null;

		if (_heroData.heroServerData == null)
			return null;

		if (_heroData.heroServerData.heroSkillList == null)
			return null;

		foreach (HeroSkill heroSkill in _heroData.heroServerData.heroSkillList)
		{
			if (heroSkill.skillId == skillID)
			{
				return heroSkill;
			}
		}

		return null;
	}

	/// <summary>
	/// Grades 1 to 3 use the green, blue and purple limits from the const table; any other grade,
	/// including 0, uses the red limit.
	/// </summary>
	public static int GetGrowupLimit(int grade)
	{
		if (grade == 1)
			return StaticDataCenter.GetConstVO().greenHeroGrowUp;
		else if (grade == 2)
			return StaticDataCenter.GetConstVO().blueHeroGrowUp;
		else if (grade == 3)
			return StaticDataCenter.GetConstVO().purpleHeroGrowUp;
		else
			return StaticDataCenter.GetConstVO().redHeroGrowUp;
	}

	/// <summary>
	/// Checks whether the next growth step is affordable, in this order: the capped growth limit,
	/// the next growup template, the hero level it requires, then five material counts. It returns
	/// false at the first failing check.
	/// </summary>
	public static bool CouldUpgrade(HeroData heroData)
	{
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            return false;
        }
        // 当前星级满级和资质满级不直接关联，当前星级满级 && 未进入最后一级，才能升级；
        // 当前星级满级 && 进入最后一级，升级按钮变成转生；
        // 当前星级满级 && 最后一级满级，一颗星结束
		int growupLimit = HeroDataCenter.GetGrowupLimit(heroTmpl.grade);
        if (heroTmpl.reincarnationstar1 > 0 && growupLimit > heroTmpl.reincarnationstar1 - 1)
        {
            growupLimit = heroTmpl.reincarnationstar1 - 1;
        }
        int currentID = (int)heroData.heroServerData.traitLv;
        // 如果当前已经满，而且转生的完了，不能升级，满资质并不会让武将强制转生，资质满了取消转生
        if (heroTmpl.reincarnation == (int)HeroReincarnationType.NoReincarnation && currentID >= growupLimit)
        {
            return false;
        }
        // 首先是满足“成长线要求”这个条件，除了console中设置的基本条件，还需要检查是否全满星
        int id = 0;
        // 星级未满级，成长线+1，否则资质已满级，直接转转生
        if (heroData.heroServerData.traitLv < growupLimit)
        {
            // Looks up the next stratum of the current line; e.g. heroID 1234 at traitLv 3 looks
            // up 123404.
            id = heroTmpl.heroID * 100 + currentID + 1;
        }
        else if (heroTmpl.reincarnation == (int)HeroReincarnationType.HaveReincarnation)
        {
            // 当前星级和资质都满级，看能不能转生
            id = heroData.heroTmpl.reincarnationhero * 100;
        }

        // At full traitLv with reincarnation available, the first template of the reincarnated
        // hero (its id * 100) is checked instead.
        GrowupskillTemplateVO skillTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(id);
        if (skillTmpl == null)
        {
            return false;
        }
        if (skillTmpl.level > heroData.heroServerData.lv)
        {
            return false;
        }

		// Each material slot must be covered by the owned count; e.g. 20 owned against 25 required
		// fails.
		CommonItemInfoBundle infoBundle = MaterialOriginPanel.GetCommonItemInfo(skillTmpl.materialType1, skillTmpl.materialID1);
        if (infoBundle.ownCount < skillTmpl.material1)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(skillTmpl.materialType2, skillTmpl.materialID2);
        if (infoBundle.ownCount < skillTmpl.material2)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(skillTmpl.materialType3, skillTmpl.materialID3);
        if (infoBundle.ownCount < skillTmpl.material3)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(skillTmpl.materialType4, skillTmpl.materialID4);
        if (infoBundle.ownCount < skillTmpl.material4)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(skillTmpl.materialType5, skillTmpl.materialID5);
        if (infoBundle.ownCount < skillTmpl.material5)
        {
            return false;
        }
        
		return true;
	}

	/// <summary>
	/// Advancing is blocked at the configured step cap. Otherwise the next step's template id is
	/// grade * 1000 + (heroType % 10) * 100 + stepLv + 1, e.g. grade 3, heroType 12 and stepLv 4
	/// give 3205. The template's level and four materials must all be met.
	/// </summary>
	public static bool CouldAdvance(HeroData heroData)
	{
		// 已经满阶的武将不能升阶
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            return false;
        }

        if (heroData.heroServerData.stepLv == StaticDataCenter.GetConstVO().growupAdvanceLimit)
        {
            return false;
        }

        int advanceId = heroTmpl.grade * 1000 + (heroTmpl.heroType % 10) * 100 + heroData.heroServerData.stepLv + 1;
        GrowupAdvanceTemplateVO advanceTmpl = GrowupAdvanceTemplateVODataCenter.GetTemplateVO(advanceId);
        if (heroData.heroServerData.lv < advanceTmpl.level)
        {
            return false;
        }
        
		CommonItemInfoBundle infoBundle = MaterialOriginPanel.GetCommonItemInfo(advanceTmpl.materialType1, advanceTmpl.materialID1);
        if (infoBundle.ownCount < advanceTmpl.material1)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(advanceTmpl.materialType2, advanceTmpl.materialID2);
        if (infoBundle.ownCount < advanceTmpl.material2)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(advanceTmpl.materialType3, advanceTmpl.materialID3);
        if (infoBundle.ownCount < advanceTmpl.material3)
        {
            return false;
        }
        infoBundle = MaterialOriginPanel.GetCommonItemInfo(advanceTmpl.materialType4, advanceTmpl.materialID4);
        if (infoBundle.ownCount < advanceTmpl.material4)
        {
            return false;
        }
        
		return true;
	}

    // 判断英雄是否被使用过 级别大于1级，已提升星级或者有经验
    public static bool IsHeroTrained(this HeroData heroData)
    {
        // A hero without server data counts as untrained.
        if (heroData.heroServerData != null)
        {
            if (heroData.heroServerData.lv > 1 ||
                heroData.heroServerData.traitLv > 0 ||
                heroData.heroServerData.exp > 0)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary> 清除当前全局缓存的武将、碎片及正则数据 </summary>
	public static void Clear()
	{
		// New lists are assigned rather than clearing the old ones, so lists handed out earlier by
		// GetHeroData or GetHeroDebrisData keep their old contents.
		heroDataList = new List<HeroData>();
		heroDebrisDataList = new List<HeroDebrisData>();
		// 强化
		isPlayerStrenthedHero = false;
		// 碎片
		compoundedHeroId = 0;
		// 正则系统
		newEnabledFateList = null;
		newGetHeroList.Clear();
	}

	/// <summary> 返回武将界面正则属性文本 </summary>
	public static string GetFateAttributeName(EmFateAttributes att)
	{
		// Attributes without a case give an empty string.
		switch (att)
		{
		case EmFateAttributes.Attack:
			return StormLocalization.Get("Id_General_Attack2");
		case EmFateAttributes.Defense:
			return StormLocalization.Get("Id_General_Defense2");
		case EmFateAttributes.HP:
			return StormLocalization.Get("Id_General_Hp3");
		case EmFateAttributes.Critical:
			return StormLocalization.Get("Id_General_Critical2");
		case EmFateAttributes.Tenacity:
			return StormLocalization.Get("Id_General_Tinacity2");
		case EmFateAttributes.Dodge:
			return StormLocalization.Get("Id_General_Dodge2");
		case EmFateAttributes.HitRate:
			return StormLocalization.Get("Id_General_HitRate2");
		case EmFateAttributes.Parry:
			return StormLocalization.Get("Id_General_Parry2");
		case EmFateAttributes.Storm:
			return StormLocalization.Get("Id_General_Storm2");
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// storyID lists fate ids separated by '|', with an empty string or "0" meaning none, and
	/// finishFateIds is comma-separated. Each fate id becomes an item with its template and whether
	/// it appears among the finished ids; e.g. storyID "3|7" with finishFateIds "7" marks 3 as not
	/// got and 7 as got. Every storyID entry must be numeric, because Convert.ToInt32 throws
	/// otherwise.
	/// </summary>
	public static List<FateItemData> GetFateDatList(HeroData heroData)
	{
		List<FateItemData> list = new List<FateItemData>();
		if(heroData.heroTmpl == null) return list;
		string fateIds = heroData.heroTmpl.storyID;
		string[] ids = null;
		string[] finishedFateIDs = heroData.heroServerData.finishFateIds.Split(',');
		int length = 0;
		if(fateIds != string.Empty && fateIds != "0")
		{
			ids = fateIds.Split('|');
			length = ids.Length;
		}
		FateItemData item = null;
		for(int i= 0; i< length; i++)
		{
			string id = ids[i];
			item = new FateItemData();
			item.id = System.Convert.ToInt32(id);
			item.hasGot = HasGotAFate(id, finishedFateIDs);
			item.fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(item.id);
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Uses exact string comparison, so ids must be written identically in both lists.
	/// </summary>
	public static bool HasGotAFate(string fateId, string[] fateIdList)
	{
		foreach(string finishedFateId in fateIdList)
		{
			if(finishedFateId.Equals(fateId))
			{
				return true;
			}
		}
		return false;
	}

	// 英雄界面的装备正则用这个判断
	public static bool IsEquimentHasFateWithHero(int heroID, int equipmentID)
	{
		if (equipmentID <= 0)
		{
			return false;
		}
		
		HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroID);
		if (heroTmpl == null)
		{
			return false;
		}
		
		string[] fateIds = heroTmpl.storyID.Split('|');
		for (int i = 0; i < fateIds.Length; i++)
		{
			int fateId = 0;
			// Entries that fail to parse stay 0 and are skipped; only each fate's equipID1 is
			// compared with the equipment.
			int.TryParse(fateIds[i], out fateId);
			if (fateId > 0)
			{
				StoryTemplateVO fateTmpl = StoryTemplateVODataCenter.GetTemplateVO(fateId);
				if (fateTmpl.equipID1 == equipmentID)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Built once on first use and kept afterwards, including across Clear. Fates are grouped by
	/// equipID1, and fates whose equipID1 is 0 or below are left out.
	/// </summary>
	static void InitEquipmentFateDict()
	{
		if (equipmentFateDict != null)
		{
			return;
		}
		
		equipmentFateDict = new Dictionary<int, List<StoryTemplateVO>>();
		StoryTemplateVO[] allFateArray = StoryTemplateVODataCenter.instance.array;
        List<StoryTemplateVO> list = null;
		for (int i = 0; i < allFateArray.Length; i++)
		{
			StoryTemplateVO fateTmpl = allFateArray[i];
			if (fateTmpl.equipID1 > 0)
			{
                if (equipmentFateDict.TryGetValue(fateTmpl.equipID1, out list))
				{
                    list.Add(fateTmpl);
				}
				else
				{
					list = new List<StoryTemplateVO>();
					list.Add(fateTmpl);
					equipmentFateDict.Add(fateTmpl.equipID1, list);
				}
			}
		}
	}
	
	/// <summary> </summary>
	/// <returns>
	/// 取状态数据非常频繁，因此写作静态方法。
	/// 获取一个紫色装备满足的指定的正则的武将ID数组
	/// </returns>
	public static List<EuipmentsFatedHeroData> GetEquipmentsFatedHeros(int equipmentID)
	{
		// Returns one entry per fate tied to the equipment, in the dictionary's list order. Each
		// entry holds the first owned hero from the fate's heroID1 list with its key, or else the
		// first listed hero marked not owned. Unknown equipment gives an empty list.
		InitEquipmentFateDict();
		List<EuipmentsFatedHeroData> result = new List<EuipmentsFatedHeroData>(10);
		List<StoryTemplateVO> fateList = null;
		
		// 找到一个luckEquip对应的正则list
		if (!equipmentFateDict.TryGetValue(equipmentID, out fateList))
		{
			return result;
		}
		
		// 遍历那个正则数据，寻找满足的英雄
		for (int i = 0; i < fateList.Count; i++)
		{
			StoryTemplateVO fateTmpl = fateList[i];
			EuipmentsFatedHeroData data = new EuipmentsFatedHeroData();
			
			List<int> heroIDArray = MUtils.GetIntArrayInString(fateTmpl.heroID1, '|');
			bool foundAlreadyOwned = false;
			for (int j = 0; j < heroIDArray.Count; j++)
			{
				int heroID = heroIDArray[j];
                long heroKey = IsHeroOwned_HeroID(heroID);
                if (heroKey != 0)
				{
					data.heroID = heroID;
					data.isOwned = true;
					data.heroKey = heroKey;
					foundAlreadyOwned = true;
					break;
				}
			}
			
			if (!foundAlreadyOwned)
			{
				// Relies on heroID1 listing at least one id, since index 0 is read when no listed
				// hero is owned.
				data.heroID = heroIDArray[0];
				data.isOwned = false;
				data.heroKey = 0;
			}
			
			result.Add(data);
		}
		return result;
	}

	/// <summary> 找出某个武将有关的全部正则ID(格式：1|3|4|5)。 </summary>
	public static List<int> GetHeroStoryList(int heroID)
	{
		// Gathers the hero ids in heroID1 to heroID5 of every fate in the hero's storyID.
		// Duplicates are kept, and fates without a template are skipped.
		HeroTemplateVO heroVO = HeroTemplateVODataCenter.GetTemplateVO(heroID);
		List<int> keyList = new List<int>();
		if (heroVO == null)
		{
			return keyList;
		}

		string storyIDs = heroVO.storyID;
		List<int> finalItems =  MUtils.SplitToIntList(storyIDs, '|');
		foreach (int item in finalItems)
		{
			StoryTemplateVO storyVO = StoryTemplateVODataCenter.GetTemplateVO(item, false);
			if (storyVO != null)
			{
				// 结果新增
				List<int> temp = MUtils.SplitToIntList(storyVO.heroID1, '|');
				keyList.AddRange(temp);
				temp = MUtils.SplitToIntList(storyVO.heroID2, '|');
				keyList.AddRange(temp);
				temp = MUtils.SplitToIntList(storyVO.heroID3, '|');
				keyList.AddRange(temp);
				temp = MUtils.SplitToIntList(storyVO.heroID4, '|');
				keyList.AddRange(temp);
				temp = MUtils.SplitToIntList(storyVO.heroID5, '|');
				keyList.AddRange(temp);
			}
		}

		return keyList;
	}
}
