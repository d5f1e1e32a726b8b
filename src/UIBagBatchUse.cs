/*
 * Dialog for using several of one bag item at once. Opened with an ItemDataInfo, it shows the
 * item's name, icon and owned count. The player steps a count between 1 and a cap, and confirm
 * sends the use request with that count and closes the dialog.
 */
using System;
using UnityEngine;
using FengBao_StaticData;

public class UIBagBatchUse : UIPanelCtrlBase
{
	public UILabel numberLabel;
	public UILabel chooseLabel;
	public UILabel useNumbLabel;
	public UILabel maxLabel;
	public UILabel nameLabel;
	public UILabel ownNum;
	public UIIconCtrl iconCtrl;

	ItemDataInfo itemData;
	/// <summary>
	/// Upper limit for one batch, also shown in maxLabel.
	/// </summary>
	int MaxSellNum=50;
	int sellNum;



	protected override void _OnOpen (params object[] obj)
	{
		itemData=(ItemDataInfo)obj[0];
		sellNum=1;
		numberLabel.text=sellNum.ToString();
		chooseLabel.text=string.Format(StormLocalization.Get("BagBatchChooseItem"),MUtils.GetHeroQualityColor(itemData.itemTemplateVO.trait)+StormLocalization.Get(itemData.itemTemplateVO.nameID)+"[-]");
		useNumbLabel.text=string.Format(StormLocalization.Get("BagBatchUseNum"),itemData.itemBagInfo.count);
		maxLabel.text=string.Format(StormLocalization.Get("BagBatchMaxUse"),MaxSellNum);
		// The icon, name colour and owned count come from this info bundle rather than from the
		// item template.
		CommonItemInfoBundle itemInfo=MaterialOriginPanel.GetCommonItemInfo(8,itemData.itemTemplateVO.itmeID,true);
		iconCtrl.SetInfoWithJudge(itemInfo);
		nameLabel.text=MUtils.GetItemQualityColor(itemInfo.grade)+itemInfo.myName+"[-]";
		ownNum.text=itemInfo.ownCount.ToString();
	}

	void addSellNum (int add)
	{
		// Going past the owned count jumps to the smaller of the owned count and MaxSellNum. With
		// 30 owned and a count of 25, +10 gives 30; with 80 owned and a count of 45, +10 gives 50.
		if (sellNum+add > itemData.itemBagInfo.count) {
			sellNum = Math.Min(itemData.itemBagInfo.count, MaxSellNum);
		} else if (sellNum+add > MaxSellNum) {
			sellNum = MaxSellNum;
		} else {
			sellNum+=add;
		}
		numberLabel.text = sellNum.ToString();
	}
	
	void reduceSellNum (int reduce)
	{
		// The count never drops below 1; for example, 5 minus 10 gives 1.
		if (sellNum-reduce < 1) {
			sellNum = 1;
		} else {
			sellNum-=reduce;
		}
		numberLabel.text = sellNum.ToString();
	}

	public void OnCloseClick ()
	{
		CloseClick ();
	}

	public void OnAddClick ()
	{
		addSellNum (1);
	}

	public void OnReduceClick ()
	{
		reduceSellNum (1);
	}

	public void OnAddTenClick ()
	{
		addSellNum (10);
	}
	
	public void OnReduceTenClick ()
	{
		reduceSellNum (10);
	}

	public void OnCancelClick ()
	{
		CloseClick ();
	}

	public void OnConfirmClick ()
	{
		// Sends the bag key and chosen count, then closes without waiting for a reply.
		BagInfoCGMessage.CG_UseItem_BagInfo(itemData.itemBagInfo.key,sellNum);
		CloseClick ();
	}

}
