/*
 * Caches another player's arena data for viewing. RequireOtherPlayInfo clears all cached state and
 * sends the role request. OnOthersRoleInfoReceived then builds summary hero entries and a
 * nine-slot formation and opens the panel. Per-hero details and equipment arrive later through
 * their own handlers, which update the cache and notify FormationOthersPanel when it has an
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherPlayerDataCenter
{
	public static ArenaInfo othersInfo;
	public static List<HeroData> othersHeroDataList = new List<HeroData>();
	public static List<ArenaEmbattleInfo> othersFomation = new List<ArenaEmbattleInfo>();
	public static List<GC_Get_Equipment_Ornaments_Msg> othersEquipmentOrnamentDataList = new List<GC_Get_Equipment_Ornaments_Msg>();

	/// <summary>
	/// Hero keys already asked for in detail, so GetOthersHeroData sends each request at most once
	/// per viewed player.
	/// </summary>
	private static List<long> requiredHeroDatas = new List<long>();

	public static void RequireOtherPlayInfo(long roleKey)
	{
		othersInfo = null;
		othersHeroDataList.Clear();
		othersFomation.Clear();
		othersEquipmentOrnamentDataList.Clear();
		requiredHeroDatas.Clear();
		ArenaCGMessage.CG_Show_RoleHero(roleKey, true);
	}

	public static void OnOthersRoleInfoReceived(GC_Show_RoleHero_Msg msg)
	{
		othersInfo = msg.arenaInfo;

		othersFomation.Clear();
		// Nine placeholder slots with hero ID, key and index all 0; a slot stays that way when no
		// hero is placed in it.
		for (int i = 0; i < 9; ++i)
		{
			ArenaEmbattleInfo embattle = new ArenaEmbattleInfo();
			embattle.heroId = 0;
			embattle.heroKey = 0;
			embattle.index = 0;
			othersFomation.Add(embattle);
		}

		for (int i = 0; i < msg.arenaInfo.arenaHeroList.Count; ++i)
		{
			ArenaHeroInfo heroInfo = msg.arenaInfo.arenaHeroList[i];
			HeroData heroData = new HeroData();
			heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroInfo.heroId);
			HeroAttributeBean bean = new HeroAttributeBean();
			// Only key, heroId, lv, traitLv and fightPower come from the summary; the other
			// attributes start at 0 until a detail message replaces the whole bean.
			InitHeroAttributeData(bean);
			bean.key = heroInfo.key;
			bean.heroId = heroInfo.heroId;
			bean.lv = heroInfo.lv;
			bean.traitLv = heroInfo.traitLv;
			bean.fightPower = heroInfo.fightPower;
			heroData.heroServerData = bean;
			othersHeroDataList.Add(heroData);

			// pvpbattle is a 1-based slot, e.g. 4 fills index 3; a value outside 1 to 9 is logged
			// and the hero stays in the list without a slot.
			if (heroInfo.pvpbattle <= 0 || heroInfo.pvpbattle > othersFomation.Count)
			{
				Debug.LogError("Invalide positon: " + heroInfo.pvpbattle);
			}
			else
			{
				othersFomation[heroInfo.pvpbattle - 1].index = heroInfo.pvpbattle;
				othersFomation[heroInfo.pvpbattle - 1].heroId = heroInfo.heroId;
				othersFomation[heroInfo.pvpbattle - 1].heroKey = heroInfo.key;
			}
		}
            
        UIPanelManagerLocal.instance.OpenPanel("City/FormationOthersPanel");
	}

	public static void OnOthersHeroAttributeDataReceived(GC_Select_RoleHero_Msg msg)
	{
		HeroData heroData = null;
		for (int i = 0; i < othersHeroDataList.Count; ++i)
		{
			// Matched by heroId rather than key, taking the first hero with that ID.
			if (othersHeroDataList[i].heroServerData.heroId == (int)msg.showHeroDetailed.heroId)
			{
				heroData = othersHeroDataList[i];
				break;
			}
		}

		if (heroData == null)
		{
			Debug.LogError("Hero data is not exist: " + msg.showHeroDetailed.heroId);
			return;
		}

		heroData.heroServerData = msg.showHeroDetailed;

		if (FormationOthersPanel.instance != null)
		{
			FormationOthersPanel.instance.OnOnOthersHeroDataReceived(heroData);
		}
	}

	public static void OnOthersEquipmentAndOrnamentsReceived(GC_Get_Equipment_Ornaments_Msg msg)
	{
		othersEquipmentOrnamentDataList.Add(msg);

		if (FormationOthersPanel.instance != null)
		{
			FormationOthersPanel.instance.OnOthersEquimentOrnamentReceived();
		}
	}

	/// <summary>
	/// Returns the cached hero at once, summary or detailed; with require set it also asks the
	/// server for details, once per key.
	/// </summary>
	public static HeroData GetOthersHeroData(long heroKey, bool require = false)
	{
		if (othersInfo == null)
		{
			Debug.LogError("others info has not received");
			return null;
		}

		if (require)
		{
			bool requireFlag = true;
			for (int i = 0; i < requiredHeroDatas.Count; ++i)
			{
				if (requiredHeroDatas[i] == heroKey)
				{
					requireFlag = false;
					break;
				}
			}

			if (requireFlag)
			{
				ArenaCGMessage.CG_Select_RoleHero(othersInfo.roleKey, heroKey, true);
				requiredHeroDatas.Add(heroKey);
			}
		}

		for (int i = 0; i < othersHeroDataList.Count; ++i)
		{
			if (othersHeroDataList[i].heroServerData.key == heroKey)
			{
				return othersHeroDataList[i];
			}
		}

		Debug.LogError("hero data is not found " + heroKey);
		return null;
	}

	public static GC_Get_Equipment_Ornaments_Msg GetOthersEquipmentOrnamentData(long heroKey)
	{
		if (othersInfo == null)
		{
			Debug.LogError("others info has not received");
			return null;
		}

		// Returns the first stored message for the hero, or null if none has arrived yet.
		for (int i = 0; i < othersEquipmentOrnamentDataList.Count; ++i)
		{
			if (othersEquipmentOrnamentDataList[i].herokey == heroKey)
			{
				return othersEquipmentOrnamentDataList[i];
			}
		}

		return null;
	}

	private static void InitHeroAttributeData(HeroAttributeBean bean)
	{
		bean.exp = 0;
		bean.traitLv = 0;
		bean.stepLv = 0;
		bean.hp = 0;
		bean.attack = 0;
		bean.attackSpeed = 0;
		bean.armor = 0;
		bean.magicResistance = 0;
		bean.hit = 0;
		bean.dodge = 0;
		bean.crit = 0;
		bean.critDamage = 0;
		bean.tenacity = 0;
		bean.block = 0;
		bean.storm = 0;
		bean.realDamage = 0;
		bean.realAvoid = 0;
		bean.finishFateIds = string.Empty;
		bean.equipStrengId = 0;
		bean.equipSuccinctId = 0;
		bean.ornamentsStrengId = 0;
		bean.ornamentsRefineId = 0;
	}
}
