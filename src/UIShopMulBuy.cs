/*
 * A quantity picker for one ShopData passed as obj[0]. _OnOpen only stores the data; _OnResume
 * fills the widgets and resets the quantity. Every change to the quantity goes through addSellNum
 * or reduceSellNum, which clamp it and recompute the total with ShopData.GetPrice. Confirm buys
 * the chosen count and closes the panel.
 */
using UnityEngine;

public class UIShopMulBuy : UIPanelCtrlBase
{
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel vipLabel;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
    public GameObject vipGO;
    /// <summary>
    /// The current quantity shown in numberLabel.
    /// </summary>
    private int sellNum;

    ShopData shopData;
    int price;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // A direct cast, and a null value returns early.
        shopData = (ShopData)obj[0];
        if(shopData==null) return;

    }

    protected override void _OnPause()
    {
        base._OnPause();
    }
    protected override void _OnResume()
    {
        base._OnResume();
        ShopUtil.SetItemInfo(shopData.tmpl, iconCtrl, nameLabel);
        costImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));

        ownNum.text = ShopUtil.GetItemNum((EItemType)shopData.tmpl.itmeType, shopData.tmpl.itmeID).ToString();
        
        // Starting from 0 and adding 1 applies the clamp, so a limited item with num 0 starts at
        // 0.
        sellNum = 0;
        addSellNum(1);

        // For growth items, a VIP block shows uses left as the limit minus purchases; for example,
        // limit 10 with 3 bought passes 7 and 10.
        if (shopData.tmpl.isGrowth > 0)
        {
            vipGO.gameObject.SetActive(true);
            promptLabel.gameObject.SetActive(false);

            int vip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            int buyNum = shopData.mallInfo == null ? 0 : shopData.mallInfo.buyCount;

            vipCtrl.SetVIP(vip);
            // Both numbers come from GetLimitBuyNum, with purchases taken as 0 when mall info is
            // missing.
            vipLabel.text = string.Format(StormLocalization.Get("shop_mulbuy_canbuy_times"), shopData.GetLimitBuyNum() - buyNum, shopData.GetLimitBuyNum());
            vipPrivilegeCtrl.SetCtrl();
        }
        else
        {
            // 购买次数提示
            ShopUtil.SetShopPromptText(shopData, promptLabel);
            vipGO.gameObject.SetActive(false);
            promptLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds the sell number.
    /// </summary>
    /// <param name="add">Add.</param>
    private void addSellNum(int add)
    {
        // Limited items clamp to num: with num 5, adding 10 to 1 gives 5. Unlimited items simply
        // grow, so the same step gives 11.
        if (sellNum + add > shopData.num && shopData.tmpl.shopModel != UIShopItemDetail.ShopModelNoLimit) 
        {
            sellNum = shopData.num;
        }
        else
        {
            sellNum += add;

        }
        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    /// <summary>
    /// Reduces the sell number.
    /// </summary>
    /// <param name="reduce">Reduce.</param>
    private void reduceSellNum(int reduce)
    {
        // Never goes below 1: 5 minus 10 becomes 1.
        if (sellNum - reduce < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum -= reduce;
        }
        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    private int GetPrice(int num) 
    {
        // The total for num units comes from ShopData, so tiered or discounted pricing is applied
        // there.
        return shopData.GetPrice(num);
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

    public void OnCancelClick() 
    {
        CloseClick();
    }

    public void OnConfirmClick() 
    {
        // Buys the shown quantity, which may be 0 for a limited item with nothing left.
        shopData.Buy(sellNum);
        CloseClick();
    }

    public void OnClick() 
    {
        CloseClick();
    }
}
