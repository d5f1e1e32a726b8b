/*
 * Wraps one shop item template together with its remaining purchase count and per-player mall
 * state, and works out price, purchase limits, buy checks and list order. GetPrice applies stepped
 * price increases and an optional discount. Buy checks the count, the currency, and the rank or
 * club level before sending CG_Buy_Mall. CompareTo puts buyable items first. shopModel 1 marks an
 * item with no fixed quantity, which the limit methods report as -1.
 */
using System;

public class ShopData : IComparable
{
	public PvPshopTemplateVO tmpl;
	public int num;//限购次数的最大值
	public int id;//ShopId

	public MallInfo mallInfo;//限购表数据
	
	public ShopData()
	{

	}
	
	public EItemType GetCostType()
	{
		return (EItemType)tmpl.coinType;
	}

	public int GetPrice(int num)
	{
		int basePrice = tmpl.price;
		int price = 0;
		
		if (tmpl.isIncreasing == 1)
		{
			int currentBuyNum = 0;
			if (mallInfo != null)
			{
				currentBuyNum = mallInfo.incrementBuyCount;
			}
			
			for (int i=0; i < num; ++i )
			{
				// Each unit costs increasingPrice more for every increasingParameter earlier
				// purchases. With base 10, a step of 2 every 5, 4 already bought and num 3: 10 +
				// 12 + 12 = 34.
				price += basePrice + ((currentBuyNum + i) / tmpl.increasingParameter) * tmpl.increasingPrice;
			}
		}
		else
		{
			price = basePrice * num;
		}

		// 获取折扣，改变价格
		if(mallInfo != null && mallInfo.isDiscount == 1)
		{
			// discount is in ten-thousandths, and integer division rounds down: 34 * 8000 / 10000
			// = 27.
			price = price * mallInfo.discount / 10000;
		}
		
		return price;
	}
	
	public bool IsCanQuickBuy()
	{
		if (tmpl.isFast == 1)
		{
			return true;
		}
		
		return false;
	}

	//返回的是购买服务器上限的次数
	public int GetCanBuyNum()
	{
		//商店模型，1是不固定数量
		if (tmpl.shopModel == 1)
		{
			return -1;
		}

		return this.num;
	}

	public int GetLimitBuyNum()
	{
		//商店模型，1是不固定数量
		if (tmpl.shopModel == 1)
		{
			return -1;
		}

		return GetVipLimitNum();
	}

	public int GetVipLimitNum()
	{
		//商店模型，1是不固定数量
		if (tmpl.shopModel == 1)
		{
			return -1;
		}
		
		int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int num = 0;
		// VIP 0 uses purchaseQuantity and VIP 1 to 15 use v1 to v15; any other level gives 0.
		switch(vipLevel)
		{
			case 0:
				num = tmpl.purchaseQuantity;
				break;
			case 1:
				num = tmpl.v1;
				break;
			case 2:
				num = tmpl.v2;
				break;
			case 3:
				num = tmpl.v3;
				break;
			case 4:
				num = tmpl.v4;
				break;
			case 5:
				num = tmpl.v5;
				break;
			case 6:
				num = tmpl.v6;
				break;
			case 7:
				num = tmpl.v7;
				break;
			case 8:
				num = tmpl.v8;
				break;
			case 9:
				num = tmpl.v9;
				break;
			case 10:
				num = tmpl.v10;
				break;
			case 11:
				num = tmpl.v11;
				break;
			case 12:
				num = tmpl.v12;
				break;
			case 13:
				num = tmpl.v13;
				break;
			case 14:
				num = tmpl.v14;
				break;
			case 15:
				num = tmpl.v15;
				break;
			default:
				break;
		}
		return num;
	}


	public void Buy(int sellNum)
	{
		if (sellNum <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("SHOP_ITEM_REACH_LIMIT"), null, null, null, string.Empty, string.Empty);
			return;
		}
		
		int cost = GetPrice(sellNum);
		
		// num is the remaining count; 0 or less blocks the buy unless the shop has no fixed
		// quantity.
		if (num <= 0 && tmpl.shopModel != 1)
		{
			MUtils.ShowNotice(StormLocalization.Get("SHOP_ITEM_REACH_LIMIT"), null, null, null, string.Empty, string.Empty);
			return;
		}

		int rank = RankingDataCenter.selfPvpRank;

		if (tmpl.shopType == (int)EMallType.SHOP_PVP)
		{
			if (cost > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
			{
				// Not enough currency opens the material source panel for the cost type, and no
				// request is sent.
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { (int)0, (EItemType)tmpl.coinType });
			}
			else
			{
				// PvP buys go through only when selfPvpRank is at most tmpl.ranking; for club
				// shops the same field is read as a minimum club level.
				if (rank <= tmpl.ranking)
				{
					MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum);
				}
				else
				{
					MUtils.ShowNotice(StormLocalization.Get("RankLess"), null, null, null, string.Empty, string.Empty);
				}
			}
		}
		else if (tmpl.shopType == (int)EMallType.SHOP_CLUB || tmpl.shopType == (int)EMallType.SHOP_CLUB_BOSS)
		{
			int clubLevel = 0;
			if (ClubDataCenter.clubInfo != null)
			{
				//优先检查服务端数据是否存在，更新比较及时
				clubLevel = ClubDataCenter.clubInfo.lv;
			}
			else
			{
				clubLevel = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
			}

			if (cost > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
			{
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { (int)0, (EItemType)tmpl.coinType });
			}
			else
			{
				//检查军团等级是否足够
				if (clubLevel >= tmpl.ranking)
				{
					MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum);
				}
				else 
				{ 
					MUtils.ShowNotice(StormLocalization.Get("Club_Level_less"), null, null, null, string.Empty, string.Empty);
				}
			}
		}
		else
		{
			if (cost > ShopUtil.GetCostOwnNum((EItemType)tmpl.coinType))
			{
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { (int)0, (EItemType)tmpl.coinType });
			}
			else
			{
				MallCGMessage.CG_Buy_Mall(tmpl.shopType, tmpl.ID, sellNum);
			}
		}
	}
	
	public int CompareTo(object other)
	{
		ShopData other2 = other as ShopData;
		if (other2 == null)
		{
			return 1;
		}
		else
		{
			bool canBuyItem = isCanBuy();

			bool otherCanBuyItem = other2.isCanBuy();

			// Buyable items sort first. Within the same group, higher tmpl.vip comes first, then
			// lower sort. A null or non-ShopData argument returns 1, which places this item after
			// it.
			if (canBuyItem == otherCanBuyItem)
			{
				if (this.tmpl.vip == other2.tmpl.vip)
				{
					return this.tmpl.sort.CompareTo(other2.tmpl.sort);
				}
				else
				{
					return -this.tmpl.vip.CompareTo(other2.tmpl.vip);
				}
			}
			else
			{
				if (canBuyItem)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
		}
	}

	private bool isCanBuy()
	{
		// An item counts as buyable when it has no fixed quantity, has a remaining count, or has
		// isGrowth above 0.
		return (this.tmpl.shopModel == 1 || this.num > 0 || this.tmpl.isGrowth > 0);
	}
}
