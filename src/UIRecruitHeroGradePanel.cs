/*
 * When opened, reads constant template 1 and builds a HeroData for its green, blue and two purple
 * hero ids. These fill the first four heroList slots in that order. A click closes the panel and
 * reports ClosePanelViaClickScreenBlank to the beginner guide.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRecruitHeroGradePanel : UIPanelCtrlBase
{
	public List<UIRecruitResultHero> heroList;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen();
		Init();
	}

	protected override void _OnClose()
	{
		base._OnClose();
	}

	private void Init()
	{
		constantTemplateVO templateVO = constantTemplateVODataCenter.GetTemplateVO(1);
		List<int> list = new List<int>();
		int greenHeroID = templateVO.greenHeroID;
		int blueHeroID = templateVO.blueHeroID;
		int purpleHeroID = templateVO.purpleHeroID1;
		int purpleHeroID2 = templateVO.purpleHeroID2;
		list.Add(greenHeroID);
		list.Add(blueHeroID);
		list.Add(purpleHeroID);
		list.Add(purpleHeroID2);
		List<HeroData> list2 = new List<HeroData>();
		foreach (int item in list)
		{
			HeroData heroData = new HeroData();
			heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(item);
			list2.Add(heroData);
		}
		RefreshGrid(list2);
	}

	private void RefreshGrid(List<HeroData> heroDataList)
	{
		// Both heroList and heroDataList need at least four entries, or indexing throws
		// ArgumentOutOfRangeException; any extra slots are left untouched.
		for (int num = 0; num < 4; num++)
		{
			heroList[num].SetData(heroDataList[num]);
		}
	}

	public void OnClick()
	{
		CloseClick();
		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank);
	}
}
