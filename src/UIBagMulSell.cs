/*
 * Dialog for selling a chosen count of one bag item. It shows the owned count, name and icon, and
 * keeps the count between 1 and the owned count while updating the total price. Confirm sends a
 * one-entry batch sell request and closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBagMulSell : UIPanelCtrlBase {

	//批量出售界面
	public UILabel numberLabel;
	public UILabel nameLabel;
	public UILabel ownNum;
	public UIIconCtrl iconCtrl;
	public UILabel costNum;
	
	int sellNum;
	ItemDataInfo itemData;
	
	List<SellBagInfo> sellList=new List<SellBagInfo>();
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen(obj);
		
		itemData=(ItemDataInfo)obj[0];
		if (itemData == null) {
			return;
		}
		ownNum.text=itemData.itemBagInfo.count.ToString();
		nameLabel.text=StormLocalization.Get(itemData.itemTemplateVO.nameID);
		iconCtrl.SetInfoWithJudge(null,-1,itemData.itemTemplateVO.piture,itemData.itemTemplateVO.trait,0);
		// Starting at 0 and adding 1 sends the first display through addSellNum, so the count and
		// price labels are filled together.
		sellNum=0;
		addSellNum(1);
	}
	
	void addSellNum (int add)
	{
		// Clamps only to the owned count, with no per-batch cap. Owning 7 with a count of 3, +10
		// gives 7.
		if (sellNum+add > itemData.itemBagInfo.count) {
			sellNum = itemData.itemBagInfo.count;
		} else {
			sellNum+=add;
		}
		numberLabel.text = sellNum.ToString();
		// The total is count times recyclingPrice; for example, 7 × 20 = 140.
		int num=sellNum*itemData.itemTemplateVO.recyclingPrice;
		costNum.text=num.ToString();
	}
	
	void reduceSellNum (int reduce)
	{
		if (sellNum-reduce < 1) {
			sellNum = 1;
		} else {
			sellNum-=reduce;
		}
		numberLabel.text = sellNum.ToString();
		int num=sellNum*itemData.itemTemplateVO.recyclingPrice;
		costNum.text=num.ToString();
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
		// The list field is cleared and reused, so it holds only this request's single entry.
		sellList.Clear ();
		SellBagInfo info=new SellBagInfo();
		info.bagType=BagDataCenter.Item;
		info.key=itemData.itemBagInfo.key;
		info.count=sellNum;
		sellList.Add(info);
		BagInfoCGMessage.CG_BatchSell_BagInfo(sellList);
		CloseClick ();
	}
	
	public void OnClick ()
	{
		CloseClick ();
	}
}
