/*
 * Fills one log row from a gift info bean: the gift role name, the item count, and the display
 * name looked up by the item's type and id.
 */
using UnityEngine;

public class ClubRPPickMyLogItem : UISuperGridItemCtrl
{
    public UILabel lblPickLog;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        MyGiftInfoBean item = (MyGiftInfoBean)data.mDataBase;
        CommonItemInfoBundle itemVO = MaterialOriginPanel.GetCommonItemInfo(item.itemType, item.itemId, false);
        lblPickLog.text = string.Format(StormLocalization.Get("Club_Pick_ReapacketNumber{0}Own{1}{2}"), item.giftRoleName, item.itemCount, itemVO.myName); 
    }
}
