/*
 * One row in the sell list. SetInfo takes the row's data object and fills the icon, level, price
 * and coloured name according to its runtime type: equipment, item or fragment.
 */
using UnityEngine;

public class UIBagSellItemDetail : UISuperGridItemCtrl
{
	//背包物品出售列表元素
	public UIIconCtrl iconCtrl;
	public UILabel level;
	public UILabel money;
	public UILabel nameLabel;
	public object bagSlotInfo;
	public UISprite selectSpr;


	public override void SetInfo (UISuperGridItemInfo data)
	{

		bagSlotInfo = data.mDataBase;
		if (bagSlotInfo != null) {
			// Dispatch compares the full type name string, so these cases match only types
			// declared outside any namespace. Any other type leaves the row unchanged.
			switch (bagSlotInfo.GetType().ToString()) {
			case "EquipDataInfo":
				EquipDataInfo tempEquip=bagSlotInfo as EquipDataInfo;
				iconCtrl.SetEquipWithOutName(tempEquip);
				level.gameObject.SetActive(true);
				level.text="LV."+tempEquip.equipBagInfo.lv;
				// Equipment shows its stored price, while items and fragments show unit price
				// times stack count; for example, a price of 15 with 4 in the stack shows 60.
				money.text = MUtils.FormatNumber(tempEquip.equipBagInfo.price);
				nameLabel.text=MUtils.GetHeroQualityColor(tempEquip.equipTemplateVO.grade)+StormLocalization.Get(tempEquip.equipTemplateVO.nameID)+"[-]";
				break;
			case "ItemDataInfo":
				ItemDataInfo tempItem=bagSlotInfo as ItemDataInfo;
				iconCtrl.SetItemWithOutName(tempItem);
				level.gameObject.SetActive(false);
				money.text = MUtils.FormatNumber(tempItem.itemTemplateVO.recyclingPrice*tempItem.itemBagInfo.count);
				nameLabel.text=MUtils.GetHeroQualityColor(tempItem.itemTemplateVO.trait)+StormLocalization.Get(tempItem.itemTemplateVO.nameID)+"[-]";
				break;
			case "FragmentDataInfo":
				FragmentDataInfo tempFrag=bagSlotInfo as FragmentDataInfo;
				iconCtrl.SetFragmentWithOutName(tempFrag);
				level.gameObject.SetActive(false);
				money.text = MUtils.FormatNumber(tempFrag.fragmentTemplateVO.sell*tempFrag.fragmentBagInfo.count);
				nameLabel.text=MUtils.GetHeroQualityColor(tempFrag.fragmentTemplateVO.grade)+StormLocalization.Get(tempFrag.fragmentTemplateVO.nameID)+"[-]";
				break;

			default :
				break;
			}
		}		
	}

}
