/**
 * 探宝掉落物品的
 */

using UnityEngine;


public class TreasureDropItemCtrl : UISuperGridItemCtrl{
	//显示名字，可有可无,类型显示名字Type;
	public UILabel lblName;
    //显示数量显示数量，可有可无
	public UILabel lblNum;

	public UIIconCtrl itemCtrl;

	public TreasureDropItemData dropData;
	public override void SetInfo(UISuperGridItemInfo data)
	{
		// Throws if mDataBase holds another type; a null value is allowed and handled in
		// SetUIInfo.
		dropData = (TreasureDropItemData)data.mDataBase;
		SetUIInfo();
	}
	void SetUIInfo() {
		lblName.text =string.Empty;
        // On null data only the name is cleared; the icon and count keep their earlier values.
        if (null == dropData) return;
        itemCtrl.SetInfoWithJudge((int)dropData.type, dropData.id);
        lblNum.text = dropData.itemWillGetNum.ToString();
    }
};
