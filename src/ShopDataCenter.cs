/*
 * Turns the shop templates from config into ShopData entries, keyed by template ID and sorted into
 * one list per shop type. It then keeps each entry's remaining purchase count as the
 * GetVipLimitNum result minus the buy count the server reports. ShowMallList rebuilds everything
 * through InitShopDic before it applies the server's MallInfo records. BuyMall and
 * RefreshOneShopData update single entries afterwards. Until InitShopDic has run, shopDic is empty
 * and any refresh is silently ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopDataCenter
{
    public const int MATCH_SHOP = 1; //活动商店
    public const int REWARD_SHOP = 2; //活动商店
    public const int GOLD_SHOP = 3; //金币商店
    public const int TEARSURE_SHOP = 6; //神秘商店

    public const int CLUB_NORMAL_SHOP = 7; //公会商店
    public const int CLUB_REWARD_SHOP = 8; //公会战奖励商店

    public const int GIFT_SHOP = 9; //礼包商店 

    public const int SHAKE_DICE_SHOP = 10;  //骰子商店
    public const int COMPETITION_SHOP = 11;  //比赛商店
    public const int ARENA_JUNIOR_SHOP = 12;  //初级竞技场商店
    public const int ARENA_SENIOR_SHOP = 13;  //高级竞技场商店
    public const int ARENA_TOP_SHOP = 14;  //竞技场顶级商店

    /// <summary>
    /// Holds the same ShopData objects as the per-type lists, so a count changed through this
    /// dictionary also shows in whichever list holds that item.
    /// </summary>
    private static Dictionary<int, ShopData> shopDic = new Dictionary<int, ShopData>();

    public static List<ShopData> arenaJuniorShopList = new List<ShopData>();
    public static List<ShopData> arenaSeniorShopList = new List<ShopData>();
    public static List<ShopData> arenaTopShopList = new List<ShopData>();
    public static List<ShopData> matchShopList = new List<ShopData>();
    public static List<ShopData> rewardShopList = new List<ShopData>();
    public static List<ShopData> goldShopList = new List<ShopData>();
    public static List<ShopData> treasureShopList = new List<ShopData>();

    public static List<ShopData> clubNormalShopList = new List<ShopData>();
    public static List<ShopData> clubRewardShopList = new List<ShopData>();

    public static List<ShopData> giftShopList = new List<ShopData>();

    public static List<ShopData> shakeDiceShopList = new List<ShopData>();

    public static List<ShopData> competitionShopList = new List<ShopData>();

    /// <summary>
    /// Clears every container before rebuilding, so repeated calls never duplicate entries; each
    /// item starts with its full limit because no MallInfo is attached yet.
    /// </summary>
    public static void InitShopDic()
    {
        shopDic.Clear();
        arenaJuniorShopList.Clear();
        arenaSeniorShopList.Clear();
        arenaTopShopList.Clear();
        matchShopList.Clear();
        rewardShopList.Clear();
        goldShopList.Clear();
        treasureShopList.Clear();
        clubNormalShopList.Clear();
        clubRewardShopList.Clear();
        giftShopList.Clear();
        shakeDiceShopList.Clear();
        competitionShopList.Clear();
        // Null template entries are logged and skipped rather than aborting the whole rebuild.
        foreach (PvPshopTemplateVO vo in PvPshopTemplateVODataCenter.instance.array)
        {
            if (vo == null)
            {
                Debug.LogError("PvPshopTemplateVODataCenter contain null");
                continue;
            }
            ShopData item = new ShopData();
            item.tmpl = vo;
            item.num = item.GetVipLimitNum(); //限制购买次数
            item.id = vo.ID;
            // Template IDs must be unique: Dictionary.Add throws on a repeated key, which would
            // stop the rebuild partway through.
            shopDic.Add(vo.ID, item);

            // A shopType with no matching case (for example 4 or 5) leaves the item reachable
            // through shopDic only.
            switch (vo.shopType)
            {      
                case ARENA_JUNIOR_SHOP:
                    InsertItem(arenaJuniorShopList, item);
                    break;
                case ARENA_SENIOR_SHOP:
                    InsertItem(arenaSeniorShopList, item);
                    break;
                case ARENA_TOP_SHOP:
                    InsertItem(arenaTopShopList, item);
                    break;
                case MATCH_SHOP:
                    InsertItem(matchShopList, item);
                    break;
                case REWARD_SHOP:
                    InsertItem(rewardShopList, item);
                    break;
                case GOLD_SHOP:
                    InsertItem(goldShopList, item);
                    break;
                case TEARSURE_SHOP:
                    InsertItem(treasureShopList, item);
                    break;
                case CLUB_NORMAL_SHOP:
                    InsertItem(clubNormalShopList, item);
                    break;
                case CLUB_REWARD_SHOP:
                    InsertItem(clubRewardShopList, item);
                    break;
                case GIFT_SHOP:
                    InsertItem(giftShopList, item);
                    break;
                case SHAKE_DICE_SHOP:
                    InsertItem(shakeDiceShopList, item);
                    break;
                case COMPETITION_SHOP:
                    InsertItem(competitionShopList, item);
                    break;
            }
        }
    }

    /// <summary>
    /// Keeps the list ordered by ascending tmpl.sort. It finds the last position whose sort is less
    /// than or equal to the new item's sort and inserts right after it, so equal sorts keep config
    /// order. Example: sorts [1,3,3,5] with a new item of sort 3 gives index 2, an insert at 3, and
    /// [1,3,3,3,5]; a sort of 0 leaves index at -1 and inserts at the front.
    /// </summary>
    static void InsertItem(List<ShopData> list, ShopData item)
    {
        if (list == null || item == null)
        {
            return;
        }
        int index = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (item.tmpl.sort >= list[i].tmpl.sort)
            {
                index = i;
            }
        }
        list.Insert(index + 1, item);
    }

    public static void ShowMallList(GC_Show_Mall_List_Msg msg)
    {
        // Rebuilding first resets every count to its full limit, so items absent from the message
        // count as not yet bought.
        InitShopDic();
        //全局商店
        foreach (MallInfo item in msg.mallInfoList)
        {
            RefreshOneShopData(item);
        }
        DynamicDataCenter.ReceiveData(EmDataType.SHOP_SHOW_LIST, new object[] { msg });
    }

    public static void BuyMall(GC_Buy_Mall_Msg msg)
    {
        RefreshOneShopData(msg.mallInfo);
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");
        DynamicDataCenter.ReceiveData(EmDataType.SHOP_BUY, new object[] { msg });
    }

    /// <summary>
    /// A shopId that is not in shopDic is ignored. The count is floored at 0: for example, a limit
    /// of 5 with buyCount 7 gives -2, which is stored as 0. The MallInfo is kept so
    /// RefreshAllShopData can recompute later.
    /// </summary>
    public static void RefreshOneShopData(MallInfo item)
    {
        if (shopDic.ContainsKey(item.shopId))
        {
            ShopData shopdata = shopDic[item.shopId];
            shopdata.num = shopdata.GetVipLimitNum() - item.buyCount;
            shopdata.mallInfo = item;
            if (shopdata.num < 0)
            {
                shopdata.num = 0;
            }
        }
    }

    /// <summary>
    /// Recomputes every count from the current GetVipLimitNum result, using the last stored buy
    /// count when the server sent one; this pass applies no floor at 0.
    /// </summary>
    public static void RefreshAllShopData()
    {
        foreach (ShopData item in shopDic.Values)
        {
            if (item.mallInfo == null)
            {
                item.num = item.GetVipLimitNum();
            }
            else
            {
                item.num = item.GetVipLimitNum() - item.mallInfo.buyCount;
            }
        }
    }

    /// <summary>
    /// Searches only the gold shop list and returns the first entry whose template item type and ID
    /// both match, or null.
    /// </summary>
    public static ShopData QuickShopBuyInfo(EItemType type, int itemId)
    {
        ShopData res = null;
        foreach (ShopData data in goldShopList)
        {
            if (data.tmpl.itmeType == (int)type && data.tmpl.itmeID == itemId)
            {
                res = data;
                return res;
            }
        }
        return null;
    }
}
