/*
 * A grid item for one shop entry. SetInfo draws the icon, cost and prompt, then decides the bought
 * and unreachable buttons through a series of rules. Later rules override earlier ones: first
 * remaining count, then shopType 9, then club level, then arena rank. The price starts at the
 * template price and is replaced by ShopData.GetPrice(1) when mall info exists. OnButtonClick
 * opens the multi-buy panel for unlimited items, or when the limit is above one, and otherwise
 * buys one unit directly.
 */
using UnityEngine;

public class UIShopItemDetail : UISuperGridItemCtrl
{
    public ShopData shopData;
    public UILabel promptLabel;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public GameObject boughtBtn;
    public GameObject unreachBuyBtn;//不能购买的情况下以Gobject 实现UIImageButton的按钮维持
    public GameObject hotGo;
    public GameObject discountGo;
    public UILabel discountLabel;
    public UILabel originalPrice;           ///< 原价
    public UIImageCtrl originalPriceImage;  ///< 原价图标
    /// <summary>
    /// Also read by UIShopMulBuy to decide whether the quantity is clamped.
    /// </summary>
    public const int ShopModelNoLimit = 1;           ///< 不限购模式id

    /// <summary>
    /// The price shown in costNum. It starts as the template price and may be replaced by the mall
    /// price.
    /// </summary>
    private int price;    // 购买价格

    public override void SetInfo(UISuperGridItemInfo data)
    {
        shopData = data.mDataBase as ShopData;
        if (shopData != null)
        {
            CommonItemInfoBundle cib = MaterialOriginPanel.GetCommonItemInfo(shopData.tmpl.itmeType, shopData.tmpl.itmeID);
            // Sets the icon's count to the template quantity per purchase.
            cib.ownCount = shopData.tmpl.theNumber;
            iconCtrl.SetInfoWithJudge(cib);
            iconCtrl.itemId = shopData.tmpl.itmeID;
            iconCtrl.itemType = shopData.tmpl.itmeType;
            iconCtrl.showTipsOnClick = true;

            price = shopData.tmpl.price;    

            // 购买次数提示
            ShopUtil.SetShopPromptText(shopData, promptLabel);

            costImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));
            // The unreachable button is reset here; the rules below may turn it on again.
            unreachBuyBtn.gameObject.SetActive(false);

            int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            
            //shopData.num 为剩余购买次数
            if (shopData.num > 0 || shopData.tmpl.shopModel == ShopModelNoLimit)//可以购买时显示“购买”按钮
            {
                // Purchasable when some count remains or the item has no limit. The bought button
                // shows only when a limited item has none left.
                boughtBtn.SetActive(false);
            }
            else
            {
                boughtBtn.SetActive(true);
            }
            // For shopType 9 with the VIP level met, none left and no recorded purchases, the
            // unreachable button replaces both the bought button and the prompt.
            if (shopData.tmpl.shopType == 9 &&
                shopData.tmpl.vip <= vipLv &&
                shopData.num == 0 && (shopData.mallInfo == null || shopData.mallInfo.buyCount == 0))
            {
                boughtBtn.SetActive(false);
                unreachBuyBtn.gameObject.SetActive(true);
                promptLabel.gameObject.SetActive(false);
            }
            else 
            {
                promptLabel.gameObject.SetActive(true);
            }
            //公会商品
            if (shopData.tmpl.shopType == (int)MallType.MALL_TYPE_CLUB || shopData.tmpl.shopType == (int)MallType.MALL_TYPE_BIG_CLUB)
            {
                // The club level is taken from the loaded club info when present, otherwise from
                // the role's stored club level.
                int level = 0;
                if (ClubDataCenter.clubInfo != null)
                {
                    level = ClubDataCenter.clubInfo.lv;
                }
                else 
                {
                    level = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
                }
                
                // For club goods, ranking is the required club level, so a lower level shows the
                // unreachable button.
                if (level < shopData.tmpl.ranking)
                {
                    boughtBtn.SetActive(false);
                    unreachBuyBtn.gameObject.SetActive(true);
                }
            }
            //竞技场商品
            if (shopData.tmpl.shopType == (int)MallType.MALL_TYPE_ARENA || 
                shopData.tmpl.shopType == (int)MallType.MALL_TYPE_HEIGHT_ARENA||
                shopData.tmpl.shopType == (int)MallType.MALL_TYPE_ARENA_SUB||
                shopData.tmpl.shopType == (int)MallType.MALL_TYPE_HEIGHT_ARENA_SUB
                )
			{
				int level = ArenaDataCenter.arenaRank;
                // The shopType value is compared with arenaLv. When that passes, a rank number at
                // or above ranking shows the unreachable button; for example, ranking 100 blocks
                // rank 150 and allows rank 50. When it fails, the button always shows.
                if (shopData.tmpl.shopType <= ArenaDataCenter.arenaLv)
                {
                    unreachBuyBtn.gameObject.SetActive(level >= shopData.tmpl.ranking);
                    if (shopData.tmpl.ranking == 0)
                    {
                        //表示竞技场里都可以进入
                        unreachBuyBtn.gameObject.SetActive(false);
                    }
                }
                else 
                {
                    unreachBuyBtn.gameObject.SetActive(true);
                }
			}
			//巅峰竞技场商品
			if(shopData.tmpl.shopType == (int)MallType.MALL_TYPE_PVP){
				int rank = RankingDataCenter.selfPvpRank;
				// For peak arena goods, only the prompt colour changes: white when rank is at or
				// within ranking, red otherwise.
				if(rank<=shopData.tmpl.ranking){
					promptLabel.color = Color.white;
				}
				else  promptLabel.color = Color.red;

			}
            else
            {
                promptLabel.color = Color.white;
            }
                                                                                                                  
            // 限购折扣打折提示  折上折等可在这里进行修改
            hotGo.SetActive(false);
            // Both badges are reset, so an entry without mall info shows neither.
            discountGo.SetActive(false);
            if (shopData.mallInfo != null)
            {
                // A hot item that is also discounted shows only the discount badge.
                if (shopData.mallInfo.isHotSale == 1 && shopData.mallInfo.isDiscount != 1)
                {
                    hotGo.SetActive(true);
                }
                else
                {
                    hotGo.SetActive(false);
                }
                if (shopData.mallInfo.isDiscount == 1)
                {
                    discountGo.SetActive(true);
                    
                    // Integer arithmetic: discount 8000 gives 8, and 7500 gives 7 because the
                    // result truncates.
                    discountLabel.text = (shopData.mallInfo.discount * 10 / 10000).ToString();
                }
                else 
                {
                    discountGo.SetActive(false);
                }
                // With mall info, the price comes from ShopData for a single unit.
                price = shopData.GetPrice(1);
            }
            costNum.text = price.ToString();
        }
        RefreshOriginPrice();
    }

    // 设置原价
    private void RefreshOriginPrice()
    {
        // The original-price widgets are optional; if either is unassigned, nothing is shown.
        if (originalPriceImage == null || originalPrice == null)
            return;

        // Always shows the template price, so a discounted entry displays both its original and
        // its current cost.
        originalPrice.text = string.Format(StormLocalization.Get("shop_original_price"), shopData.tmpl.price);
        originalPriceImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));
    }

    public void OnButtonClick()
    {
        TDDebug.LogUI("OnButtonClick");
        // A limit of exactly 1 skips the quantity panel and buys one unit.
        if (shopData.tmpl.shopModel == ShopModelNoLimit || shopData.GetLimitBuyNum() > 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ShopMulBuy", shopData);
        }
        else
        {
            shopData.Buy(1);
        }
    }


}
