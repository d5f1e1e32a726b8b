/*
 * Shows one tower level's name, game mode, waves and heroes. _OnOpen expects a level id in obj[0],
 * looks up the level, stores it as the current entered level, sends a wave request and subscribes
 * UpdateLevelData to the wave data. When that data arrives, SetLevelData fills the labels and both
 * grids from the stored level. _OnClose removes the subscription.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarhighestChooseUIPanel : UIPanelCtrlBase
{
	public UILabel levelNameLabel;

	public UILabel levelGameModeTips;

	public UISuperGrid wavelist;

	public UISuperGrid herogrid;

	public GameObject waveItemPrefab;

	public GameObject heroIconPrefab;

	private WarhighestBean myData;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		// With no arguments, nothing is loaded and the labels keep their previous content.
		if (obj.Length <= 0)
		{
			return;
		}
		int warHighestlevelID = (int)obj[0];
		myData = WarhighestDataCenter.GetWarhighestLevelData(warHighestlevelID);
		if (myData != null)
		{
			WarhighestDataCenter.curEnterLevelID = myData.levelId;
			WarhighestCGMessage.CG_WarHighest_Wave(myData.levelId);
			// The request is forced, so the callback fires with fresh data even if some is cached.
			DynamicDataCenter.RequestData(EmDataType.WarHighestWaveDataList, UpdateLevelData, isForce: true);
		}
	}

	public void UpdateLevelData(params object[] obj)
	{
		if (myData != null)
		{
			SetLevelData(myData);
		}
	}

	public void SetLevelData(WarhighestBean leveldata)
	{
		WarhighestTemplateVO templateVO = WarhighestTemplateVODataCenter.GetTemplateVO(leveldata.levelId);
		if (templateVO != null)
		{
			levelNameLabel.text = StormLocalization.Get(templateVO.levelName);
		}
		else
		{
			// A missing template only logs an error with the level id. Waves, heroes and the mode
			// label are still set.
			Debug.LogError("通天副本当前ID不存在 " + leveldata.levelId);
		}
		SetWaveList(leveldata);
		RefreshHeroList(leveldata);
		levelGameModeTips.text = leveldata.gameMode.ToString();
	}

	private void SetWaveList(WarhighestBean leveldata)
	{
		// A null wave list leaves the grid as it was.
		List<WarhighestWaveBean> curLevelWaveInfo = WarhighestDataCenter.GetCurLevelWaveInfo(leveldata.levelId);
		if (curLevelWaveInfo != null)
		{
			wavelist.SetInfoList(curLevelWaveInfo, waveItemPrefab, isForceInit: false);
		}
	}

	private void RefreshHeroList(WarhighestBean leveldata)
	{
		List<HeroAttributeBean> herolist = WarhighestDataCenter.GetHerolist(leveldata.levelId);
		// A null or empty hero list leaves the grid and its click callback unchanged.
		if (herolist == null || herolist.Count <= 0)
		{
			return;
		}
		herogrid.SetInfoList(herolist, heroIconPrefab, isForceInit: false);
		// The callback is bound by method name on this GameObject.
		herogrid.SetCallBackFunction(base.gameObject, "OnHeroIconClick");
	}

	private void OnHeroIconClick()
	{
	}

	protected override void _OnClose()
	{
		base._OnClose();
		// Removing the callback stops UpdateLevelData from running after the panel has closed.
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestWaveDataList, UpdateLevelData);
	}
}
