/*
 * Lets the player choose how many of one club warehouse item to hand out before opening the
 * assignment panel. _OnOpen keeps the item passed as the single argument. _OnResume resets the
 * count and fills the icon, name and owned count from that item. The plus and minus buttons change
 * the count by 1 or 10: adding is capped at the item's stack count and subtracting is floored at
 * 1. Confirm forwards the count and the item's key to the treasure assignment panel, then closes.
 */
using UnityEngine;

public class ClubBossSendItemPanel : UIPanelCtrlBase {
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;
    private ClubBossDataCenter.ClubWarehouseItemData itemData;
    private int sellNum;//售卖个数

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        // Any other argument count leaves itemData as it was from the previous open.
        if (obj.Length == 1) {
            itemData = (ClubBossDataCenter.ClubWarehouseItemData)obj[0];//保存物品
        }
        if (itemData == null)
        {
           
            return;
        }
       
    }
    protected override void _OnPause() {
        base._OnPause();
    }
    protected override void _OnResume() {
        base._OnResume();
        // The count is reset to 0 and then raised through addSellNum so that the cap applies. With
        // a stack count of 0 the count stays 0, and confirm then does nothing.
        sellNum = 0;
        addSellNum(1);
        iconCtrl.SetInfo(itemData.template.itmeID, itemData.template.type, itemData.bossItem.count);
        nameLabel.text = StormLocalization.Get(itemData.template.name);
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo( itemData.template.type,  itemData.template.itmeID);
        if (bundle != null)
        {
            this.ownNum.text = bundle.ownCount.ToString();
        }
        else {
            this.ownNum.text = "0";
        }
    }



    private void addSellNum(int add)
    {
        // Example: with a stack count of 5 and sellNum 3, adding 10 gives 13, which is above 5, so
        // sellNum becomes 5.
        if ((sellNum + add) > itemData.bossItem.count)
        {
            sellNum = itemData.bossItem.count;
        }
        else
        {
            sellNum += add;
        }
        numberLabel.text = sellNum.ToString();

    }
    private void reduceSellNum(int reduce)
    {
        // Example: with sellNum 4, subtracting 10 gives -6, which is below 1, so sellNum becomes
        // 1.
        if ((sellNum - reduce) < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum -= reduce;
        }
        numberLabel.text = sellNum.ToString();

    }

    public void OnAddClick()
    {

        addSellNum(1);

    }

    public void OnReduceClick()
    {
        reduceSellNum(1);
    }

    public void OnAddTenClick()
    {

        addSellNum(10);

    }

    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }

    public void ClickOnClose()
    {
        CloseClick();
    }

    public void OnConfirmClick()
    {
        if (sellNum > 0) {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubAssignTheTreasurePanel", sellNum,itemData.bossItem.key);
            CloseClick();
        }
    }
}
