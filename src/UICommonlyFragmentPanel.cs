/*
 * Shows a hero fragment next to the universal fragment that matches that hero's grade and gold
 * flag, and sends requests to convert universal fragments into that hero's fragments. SetData
 * stores the reward and fills both icons. While the panel is open, updates to item and hero debris
 * data redraw the icons from that stored reward. The exchange buttons use the universal fragment
 * count saved during the last redraw.
 */
using UnityEngine;

public class UICommonlyFragmentPanel : UIPanelCtrlBase 
{
    public UILabel titleLabel;
    public UIIconCtrl commonlyFragmentItemCtrl;		//通用碎片icon
    public UIIconCtrl heroFragment;
    public UILabel exchangeTenLabel;

    private int commonItemOwnNum;
    private RewardData materialHeroData;
		
	protected override void _OnOpen(params System.Object[] obj)
	{
		base._OnOpen(obj);
		
		// The callbacks registered here are removed in _OnClose, so updates reach the panel only
		// while it is open; both redraw from materialHeroData and do nothing until SetData has set
		// it.
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, itemDataUpdate, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, HeroDebrisUpdate, true);        
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, itemDataUpdate);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, HeroDebrisUpdate);        
	}

    public void itemDataUpdate(params object[] paras)
	{
		updateCommonlyFragmentItem(materialHeroData);
	}

	public void HeroDebrisUpdate(params object[] paras)
	{
		UpdateHeroMeterail(materialHeroData);
	}

	public void SetData (RewardData materialHero)
	{
		// Stored so that later data callbacks and the exchange buttons work on the same reward.
		materialHeroData = materialHero;

		updateCommonlyFragmentItem(materialHero);
		UpdateHeroMeterail(materialHero);
	}

	#region 更新面板
	//加载通用碎片
	private void updateCommonlyFragmentItem (RewardData materialHero)
	{
		// rewardId divided by 100 gives the hero template id used here and in the convert
		// requests, so rewardId 12345 maps to hero 123.
		if(materialHero == null) return;

		HeroTemplateVO heroTempVO = HeroTemplateVODataCenter.GetTemplateVO(materialHero.rewardId/100, true);   //查找heroTempVO
		if(heroTempVO == null) return ;

		//查找通用碎片，碎片ID如果没找到则为0
		int commonlyFragmentID = 0;
		string commonlyFragmentInfo = string.Empty;
		// Scans every universal fragment template; when several match grade and gold flag, the
		// last one found is used.
		foreach(UniversalFragmentTemplateVO frag in UniversalFragmentTemplateVODataCenter.instance.array)
		{
			if(frag.grade == heroTempVO.grade && frag.isGold == heroTempVO.reincarnation)
			{
				commonlyFragmentID = frag.universalFragmentID;
				commonlyFragmentInfo = frag.explainID;
			}
		}

		titleLabel.text = StormLocalization.Get(commonlyFragmentInfo);
		CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(8, commonlyFragmentID, true);
		commonlyFragmentItemCtrl.SetInfo(itemInfo.myName, (int)itemInfo.ownCount, itemInfo.iconID, itemInfo.grade
		                                 , itemInfo.heroLevelIconID, null, itemInfo.isGoldPurpleHero, itemInfo.isHeroFragment);
		commonlyFragmentItemCtrl.lblNumber.text = string.Format(StormLocalization.Get("commonly_fragment_itemnum"), (int)itemInfo.ownCount);
		commonItemOwnNum = (int)itemInfo.ownCount;

		// With 2 to 9 fragments the ten-exchange label shows the owned count, otherwise it shows
		// 10, which matches what OnExchangeTenClick sends.
		if(commonItemOwnNum > 1 && commonItemOwnNum < 10)
		{
			exchangeTenLabel.text = string.Format(StormLocalization.Get("commonly_fragment_exchange_ten"), commonItemOwnNum);
		}
		else
		{
			exchangeTenLabel.text = string.Format(StormLocalization.Get("commonly_fragment_exchange_ten"), 10);
		}
	}
	
	//加载英雄碎片
	private void UpdateHeroMeterail (RewardData materialHero)
	{
		if(materialHero == null) return;

		int materialNum = materialHero.rewardCount;
		CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(materialHero.rewardKind, materialHero.rewardId, true);
		itemInfo.myName = MUtils.GetHeroQualityColor(itemInfo.grade) + itemInfo.myName + "[-]" ;
		
		string ownHeroFragmentNumStr = null;
		// The count text is green when owned fragments cover rewardCount and red otherwise, so 30
		// owned against 50 needed shows 30/50 in red.
		if(materialNum <= itemInfo.ownCount)
		{
			ownHeroFragmentNumStr = string.Format("[5eff19]{0}/{1}[-]", MUtils.FormatNumber(itemInfo.ownCount), MUtils.FormatNumber(materialNum));
		}
		else
		{
			ownHeroFragmentNumStr = string.Format("[ff1f00]{0}/{1}[-]", MUtils.FormatNumber(itemInfo.ownCount), MUtils.FormatNumber(materialNum));
		}
		
		object[] paras = new object[]{materialHero.rewardId, materialHero.rewardKind};      //用这个来判断item的类型
		// The count argument is 0 because lblNumber is overwritten below with the owned/needed
		// text.
		heroFragment.SetInfo(itemInfo.myName, 0, itemInfo.iconID, itemInfo.grade
		                     , itemInfo.heroLevelIconID, paras, itemInfo.isGoldPurpleHero, itemInfo.isHeroFragment);
		heroFragment.lblNumber.text = string.Format(StormLocalization.Get("commonly_fragment_heronum"), ownHeroFragmentNumStr);
	}
	#endregion

	public void OnExchangeOnceClick()
	{
		// commonItemOwnNum comes from the last redraw, not from a fresh query.
		if(commonItemOwnNum > 0)
		{
			HeronewCGMessage.CG_Convert_HeroFragment(1, materialHeroData.rewardId/100, true);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_item_less"));
		}
	}

	public void OnExchangeTenClick()
	{
		// Sends at most 10, so 7 owned sends 7 and 25 owned sends 10; with only 1 owned, the
		// ten-exchange shows the shortage tip.
		if(commonItemOwnNum > 1 && commonItemOwnNum < 10)
		{
			HeronewCGMessage.CG_Convert_HeroFragment(commonItemOwnNum, materialHeroData.rewardId/100, true);
		}
		else if (commonItemOwnNum >= 10)
		{
			HeronewCGMessage.CG_Convert_HeroFragment(10, materialHeroData.rewardId/100, true);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_item_less"));
		}
	}

    private void OnClick()
    {
        CloseClick();
        return;
    }    
}
