/*
 * Shows a buy-and-use dialog for one item, chosen by the item id passed when the panel opens.
 * Opening registers SetData for player strength/energy and bag-slot data, and OnShopUpdate for
 * shop purchases, with DynamicDataCenter; closing removes the same three callbacks. SetData looks
 * up the item template and its quick-buy shop entry, keeps the entry in shopData, and fills the
 * title, icon, description, owned count, price and VIP purchase-limit line. The buy button acts on
 * that stored entry, and the use button acts on the bag copy of the item.
 */
using System;
using UnityEngine;

public class StrengthEnergyBuyPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Item ids that callers pass as the first open argument; UIFbLevelPanel.OnStrengthClick opens
    /// this panel with STRENGTH_ITEM_ID.
    /// </summary>
    public const int STRENGTH_ITEM_ID = 5;
    public const int ENERY_ITEM_ID = 6;

    public UILabel lableTitle;
    public UILabel labelTip;
    public UILabel labelVip;
    public UIVIPCtrl vipCtrl;
    public VipPrivilegeTipCtrl privilegeTipCtrl;

    public UILabel labelPrice;
    public UILabel labelItemCount;
    public UIIconCtrl itemIcon;

    /// <summary>
    /// itemId comes from the open arguments, and shopData is filled by SetData. RefreshVip and the
    /// buy button only work once SetData has found a shop entry, so both depend on that call having
    /// succeeded.
    /// </summary>
    private int itemId;
    private ShopData shopData;
    private EmVipPriVilege vipPrivilege;

    /// <summary>
    /// obj[0] must be a boxed int item id. An optional obj[1] is an int cast to EmVipPriVilege,
    /// which overrides the privilege shown in the tip control. With no arguments the panel logs and
    /// stops without registering any callbacks.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length == 0)
        {
            Debug.LogError("There is no params for StrengthEnergyBuyPanel");
            return;
        }
        itemId = (int)obj[0];
        vipPrivilege = EmVipPriVilege.None;
        if (obj.Length > 1)
        {
            vipPrivilege = (EmVipPriVilege)((int)obj[1]);
        }
        // SetData is registered for two data types, so a change to either strength/energy or bag
        // slots rebuilds the whole display.
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetData, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetData, true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, OnShopUpdate, true);
    }

    /// <summary>
    /// Removes exactly the three callbacks that _OnOpen registered, so no stale handler runs after
    /// the panel closes.
    /// </summary>
    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, OnShopUpdate);
    }

    /// <summary>
    /// If either the item template or its quick-buy shop entry is missing, the method returns
    /// before touching any label, and the panel keeps whatever it showed before.
    /// </summary>
    public void SetData(params object[] paras)
    {
        // tmpl
        ItemTemplateVO tmpl = StaticDataCenter.GetItemTemplateVO(itemId);
        if (tmpl == null)
        {
            return;
        }

        shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemId);
        if (shopData == null)
        {
            return;
        }

        // title
        string labelTitleTmpStr = StormLocalization.Get("id_item_buy_item");

        // 描述
        string labelTipStr = StormLocalization.Get(shopData.tmpl.buyDescribe);

        // price
        int price = shopData.GetPrice(1);
        // The price is for a quantity of one, which matches the single-unit purchase in
        // OnBuyBtnClicked.
        int nowCount = shopData.GetCanBuyNum();

        lableTitle.text = labelTitleTmpStr;
        // RefreshVip is safe to call here because shopData has just been checked for null.
        RefreshVip();

        itemIcon.SetInfo(MUtils.GetItemQualityColor(tmpl.trait) + StormLocalization.Get(tmpl.nameID), 0, tmpl.piture,
                         tmpl.trait, tmpl.uppicture, null, false, false, -1);
        labelTip.text = labelTipStr;

        //当前拥有数量
        string tempLabelItemCount = string.Empty;
        // The owned count is wrapped in a colour tag: a positive count uses the yellow tag, and
        // zero is shown as a red "0".
        int ownCount = BagDataCenter.GetItemNumByID(itemId);
        if (ownCount > 0)
        {
            tempLabelItemCount = string.Format("[ffd535]{0}[-]", ownCount);
        }
        else
        {
            tempLabelItemCount = "[ff0000]0[-]";
        }
        labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount2"), tempLabelItemCount);
        // 金币价格
        labelPrice.text = price.ToString();
        //当前购买数量
        if (nowCount > 0)
        {
            tempLabelItemCount = string.Format("[ffd535]{0}[-]", nowCount);
        }
        else
        {
            tempLabelItemCount = "[ff0000]0[-]";
        }
    }

    /// <summary>
    /// Each click buys exactly one unit through the entry cached by SetData. Before SetData has
    /// succeeded the click does nothing.
    /// </summary>
    public void OnBuyBtnClicked()
    {
        if (shopData != null)
        {
            shopData.Buy(1);
        }
    }

    /// <summary>
    /// The item must be in the bag with a count above zero; otherwise an insufficient-item tip pops
    /// up and the panel stays open. Items whose template names a use panel open that panel, or show
    /// a function-locked tip if the feature is closed. Items without a use panel are used straight
    /// away when only one is held, or open the batch-use panel when more are held. Every path that
    /// acts on the item closes this panel.
    /// </summary>
    public void OnUseBtnClicked()
    {
        ItemDataInfo itemInfo = BagDataCenter.GetItemByID(itemId);
        if (itemInfo != null)
        {
            int curNum = BagDataCenter.GetItemNumByID(itemId);
            if (curNum > 0)
            {
                if (!string.IsNullOrEmpty(itemInfo.itemTemplateVO.usePanel))
                {
                    if (RoleDataCenter.IsFunctionOpened(itemInfo.itemTemplateVO.usePanelID))
                    {
                        // usePanel has the form "path" or "path,index". For "path,2" the panel
                        // opens with argument 2. If the second part is absent or fails to parse it
                        // stays -1, and the panel opens without an argument.
                        string[] tmpSplit = itemInfo.itemTemplateVO.usePanel.Split(',');
                        string tmpPath = tmpSplit[0];
                        int pvpIndex = -1;
                        if (tmpSplit.Length > 1)
                        {
                            pvpIndex = MUtils.PraseInt(tmpSplit[1], -1);
                        }
                        if (-1 == pvpIndex)
                        {
                            UIPanelManagerLocal.instance.OpenPanel(tmpPath);
                        }
                        else
                        {
                            UIPanelManagerLocal.instance.OpenPanel(tmpPath, pvpIndex);
                        }
                    }
                    else
                    {
                        UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"), true, "ffffff");
                    }
                    
                    CloseClick();
                }
                else
                {
                    if (curNum == 1)
                    {
                        // Uses the single held item by its bag key, with a count of 1.
                        BagInfoCGMessage.CG_UseItem_BagInfo(itemInfo.itemBagInfo.key, 1, true);
                        CloseClick();
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/BagBatchUse", new object[] { itemInfo });
                        CloseClick();
                    }
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"), true, "ffffff");
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"), true, "ffffff");
        }
    }

    private void OnBagUpdated(params object[] objs)
    {
        labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount"), BagDataCenter.GetItemNumByID(itemId));
    }

    /// <summary>
    /// Guarded by shopData because RefreshVip dereferences it, and shopData is only set once
    /// SetData has succeeded.
    /// </summary>
    public void OnShopUpdate(params object[] objs)
    {
        if (shopData != null)
        {
            RefreshVip();
        }
    }

    /// <summary>
    /// Shows the player's VIP level and the remaining purchases. For example, a limit of 10 with 3
    /// bought gives 7 and 10 in the formatted text. A missing mallInfo counts as zero purchases.
    /// </summary>
    private void RefreshVip()
    {
        int nowVIP = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int buyCount = shopData.mallInfo == null ? 0 : shopData.mallInfo.buyCount;

        vipCtrl.SetVIP(nowVIP);
        // SetCtrl runs first, and then the privilege given at open replaces the control's value
        // unless it is None.
        privilegeTipCtrl.SetCtrl();
        if (vipPrivilege != EmVipPriVilege.None)
        {
            privilegeTipCtrl.vipPrivilege = vipPrivilege;
        }
        labelVip.text = string.Format(StormLocalization.Get("id_item_vip_buytime"), shopData.GetLimitBuyNum() - buyCount,
                                      shopData.GetLimitBuyNum());
        // The limit label is hidden whenever the FunctionOpenMgr flag is set, whatever the
        // purchase counts are.
        labelVip.gameObject.SetActive(!FunctionOpenMgr.hideInReview);
    }

    public void OnClick()
    {
        CloseClick();
    }
}
