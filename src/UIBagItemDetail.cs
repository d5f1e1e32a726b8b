/*
 * One cell of the bag grid. SetInfo stores the slot's ItemDataInfo, shows its icon or an empty
 * cell when the template is missing, records whether the item may be sold, and clears the
 * highlight.
 */
using UnityEngine;

public class UIBagItemDetail : UISuperGridItemCtrl
{
	//背包中一个格子的对象
	public UIIconCtrl iconCtrl;
	public UISprite selectSpr;
	public bool isCansell=false;
	public ItemDataInfo bagSlotInfo;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		bagSlotInfo = data.mDataBase as ItemDataInfo;
		if(bagSlotInfo.itemTemplateVO!=null)
		{
			iconCtrl.SetItemWithOutName(bagSlotInfo);
			if(bagSlotInfo.itemTemplateVO.isSale>0)
			{
				isCansell=true;
			}
			else
			{
				isCansell=false;
			}
		}
		else
		{
			iconCtrl.SetNone();
		}
		
		SetSelectedState (false); 
	}

	public void SetSelect(bool isChoose)
	{
		selectSpr.gameObject.SetActive(isChoose);
	}

	public override void SetSelectedState (bool tf)
	{
		// Cells without slot data never show the highlight, but the base class still records the
		// requested state.
		if (tf&&bagSlotInfo!=null) {
			selectSpr.gameObject.SetActive(true);
		} else {
			selectSpr.gameObject.SetActive(false);
		}
		base.SetSelectedState (tf);
	}
}
