/*
 * Draws one mystery shop slot from a MysteryShopItem, which pairs the server's slot info with its
 * template. It also handles that slot's buy button. Refresh fills the icon, the quality-coloured
 * name, the recommend tag, the cost icon, the price and the sold-out mark. OnButtonClick checks
 * the player's currency and either opens the material source panel for the coin type or sends a
 * buy request.
 */
using UnityEngine;

/// <summary>
/// 神秘商店单项脚本
/// </summary>

public class UIMysteryShopItem : UISuperGridItemCtrl
{
    /// <summary>
    /// Set by Refresh even when null. The click handlers read it and assume its info and tmpl are
    /// set.
    /// </summary>
    public MysteryShopItem shopData;
    
    public UILabel nameLabel;
    public UILabel promptLabel;

    public UIIconCtrl iconCtrl;

    public UIImageCtrl costImage;
    public UILabel costNum;

    public UISprite select;
    public GameObject suipian;

    public GameObject soldOutTip;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        MysteryShopItem tempdata = data.mDataBase as MysteryShopItem;
        Refresh(tempdata);
    }

    public void Refresh(MysteryShopItem shopData)
    {
        this.shopData = shopData;

        // Null data or info leaves the slot's previous visuals on screen.
        if (shopData == null || shopData.info == null)
        {
            return;
        }

        MysteryShopInfo info = shopData.info;

        MysticalShopTemplateVO tempVO = shopData.tmpl;
        if (tempVO == null)
        {
            Debug.LogError("MysticalShopTemplateVO id : " + info.shopId + " not found");
            return;
        }

        if (tempVO.itemType == 10)
        {
            suipian.SetActive(true);
        }
        else
        {
            suipian.SetActive(false);
        }

        CommonItemInfoBundle tempBundle = MaterialOriginPanel.GetCommonItemInfo((int)tempVO.itemType, tempVO.itemID, false);
        // The bundle's ownCount is replaced with the template's itemNum, so the icon gets the
        // quantity this slot sells.
        tempBundle.ownCount = tempVO.itemNum;
        iconCtrl.SetInfoWithJudge(tempBundle);
        iconCtrl.showTipsOnClick = true;

        // The quality colour code opens the name and "[-]" closes that colour span.
        nameLabel.text = MUtils.GetHeroQualityColor(tempBundle.grade) + tempBundle.myName + "[-]";

        if (tempVO.isRecommend > 0)
        {
            promptLabel.gameObject.SetActive(true);
        }
        else
        {
            promptLabel.gameObject.SetActive(false);
        }

        // The bundle is fetched again for the coin type with item id 0. Only its icon id is used.
        tempBundle = MaterialOriginPanel.GetCommonItemInfo((int)tempVO.coinType, 0, false);
        costImage.SetImage(tempBundle.iconID);
        costNum.text = tempVO.price.ToString();

        // The panel sets isBuy to 1 after a successful purchase, which turns on the sold-out mark.
        if (info.isBuy > 0)
        {
            soldOutTip.SetActive(true);
        }
        else
        {
            soldOutTip.SetActive(false);
        }
    }

    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    public void OnButtonClick()
    {
        // Balance of the slot's coin type. If the price is higher, for example price 50 against 30
        // owned, the material source panel opens for that coin type and nothing is bought.
        long currentGetNum = ShopUtil.GetItemNum((EItemType)shopData.tmpl.coinType, 0);

        if (shopData.tmpl.price > currentGetNum)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, shopData.tmpl.coinType);
            return;
        }

        // Coin type 15 buys at once. Other coin types also have their price compared against the
        // diamond balance.
        if (shopData.tmpl.coinType == 15)
        {
            MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
            return;
        }

        if (shopData.tmpl.price > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, shopData.tmpl.coinType);
        }
        else
        {
            MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
        }
    }

    /// <summary>
    /// Sends the buy request with no balance check.
    /// </summary>
    public void GoldBuy()
    {
        MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
    }
}

/// <summary>
/// Pairs a server slot with its template. tmpl is null when the shopId has no template, and Refresh
/// logs an error for that case.
/// </summary>
public class MysteryShopItem
{
    public MysteryShopInfo info;
    public MysticalShopTemplateVO tmpl;
}
