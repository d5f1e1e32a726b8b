/*
 * Grid cell for one special-price shop offer. SetInfo passes the cell data to Refresh when it is a
 * SpecialPriceShopInfo. Refresh looks up the OnSaleShopTemplateVO by shopId, fills the item icon,
 * name, price and stock text, and decides which of the bought, sold-out and locked overlays show.
 * OnButtonClick uses the stored template to compare the price with the player's balance. It then
 * either opens the material origin panel or sends the buy request and registers this cell with
 * both shop tabs.
 */
using UnityEngine;

public class UIPriceShopItem : UISuperGridItemCtrl
{
    /// <summary>
    /// Set by Refresh; OnButtonClick reads both this and tmpl, so Refresh must have run with a
    /// found template first.
    /// </summary>
    public SpecialPriceShopInfo shopData;
    public OnSaleShopTemplateVO tmpl;

    public UILabel nameLabel;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel leftNum;
    public UILabel clubLimitLabel;
    public GameObject btnBuyOut;
    public GameObject btnBougth;

    public GameObject btnUnreach;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of any other type is ignored, and the cell keeps its previous contents.
        SpecialPriceShopInfo castData = data.mDataBase as SpecialPriceShopInfo;
        if (castData == null)
        {
            return;
        }

        Refresh(castData);
    }

    /// <summary>
    /// 刷新本商品数据
    /// </summary>
    public void Refresh(SpecialPriceShopInfo shopData)
    {
        if (shopData == null)
        {
            return;
        }
        gameObject.SetActive(true);
        this.shopData = shopData;

        tmpl = OnSaleShopTemplateVODataCenter.GetTemplateVO(shopData.shopId);
        if (tmpl == null)
        {
            Debug.LogError("MysticalShopTemplateVO id : " + shopData.shopId + " not found");
            // Without a template the cell stays visible, but its widgets keep their earlier
            // values.
            return;
        }

        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo((int)tmpl.itemType, tmpl.itemID, false);
        // The icon count shows the template's theNumber rather than the player's holdings.
        bundle.ownCount = tmpl.theNumber;
        iconCtrl.SetInfoWithJudge(bundle);
        iconCtrl.showTipsOnClick = true;

        nameLabel.text = MUtils.GetItemQualityColor(bundle.grade) + bundle.myName + "[-]";

        // The currency icon comes from the coin type with item id 0.
        bundle = MaterialOriginPanel.GetCommonItemInfo((int)tmpl.coinType, 0, false);
        costImage.SetImage(bundle.iconID);
        costNum.text = tmpl.price.ToString();

        //刷新购买后显示的状态
        if (shopData.isBuy > 0)
        {
            btnBougth.gameObject.SetActive(true);
            btnBuyOut.gameObject.SetActive(false);
        }
        else
        {
            // When not yet bought, a count of 0 shows the sold-out overlay, while a positive count
            // shows neither overlay.
            if (shopData.count == 0)
            {
                btnBuyOut.gameObject.SetActive(true);
                btnBougth.gameObject.SetActive(false);
            }
            else
            {
                btnBuyOut.gameObject.SetActive(false);
                btnBougth.gameObject.SetActive(false);
            }
        }

        // Shows remaining over total; for example, count 2 with stock 5 reads 2/5.
        leftNum.text = string.Format("{0}/{1}", shopData.count, tmpl.stock);
        clubLimitLabel.text = string.Format(StormLocalization.Get("club_limit_shop_lv_prompt"), tmpl.clubLevel);

        // shopType 1 has no club requirement. Any other type is locked until the club level
        // reaches clubLevel, and while locked the locked overlay also hides both purchase
        // overlays.
        if (tmpl.shopType == 1)
        {
            leftNum.gameObject.SetActive(true);
            clubLimitLabel.gameObject.SetActive(false);
            btnUnreach.gameObject.SetActive(false);
        }
        else
        {
            int clubLv = 0;
            if (ClubDataCenter.clubInfo != null)
            {
                clubLv = ClubDataCenter.clubInfo.lv;
            }
            else
            {
                clubLv = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
            }

            if (clubLv >= tmpl.clubLevel)
            {
                leftNum.gameObject.SetActive(true);
                clubLimitLabel.gameObject.SetActive(false);
                btnUnreach.gameObject.SetActive(false);
            }
            else
            {
                clubLimitLabel.gameObject.SetActive(true);
                leftNum.gameObject.SetActive(false);
                btnUnreach.gameObject.SetActive(true);
                btnBuyOut.gameObject.SetActive(false);
                btnBougth.gameObject.SetActive(false);
            }
        }
    }

    public void OnButtonClick()
    {
        //检查货币是否足够
        long ownNum = ShopUtil.GetItemNum((EItemType)tmpl.coinType, 0);
        // For example, a price of 300 with 250 held opens the material origin panel for the coin
        // type instead of buying. The balance is read with item id 0, which GetItemNum ignores for
        // currency types.
        if (tmpl.price > ownNum)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, tmpl.coinType);
            return;
        }

        SpecialPriceShopCGMessage.CG_Buy_SpecialPriceShop(shopData.shopId, tmpl.shopType, true);
        // After the request is sent, both tabs' static buyShopItem fields point at this cell.
        UIPriceShopTab.buyShopItem = this;
        UIClubLimitShopTab.buyShopItem = this;
    }
}
