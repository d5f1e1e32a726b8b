/*
 * Keeps the club boss state: the boss info, the first-kill and repeat-kill reward lists and the
 * boss warehouse items. A lazily created singleton builds one first-kill and one repeat-kill entry
 * per row of the boss reward template, all marked as not claimable. RecieveBossList stores the
 * boss info and then asks the server for the claimed rewards; RecieveClubBoss_RewardList marks
 * entries as claimed or claimable against the boss level, so clubBossInfo must be set first.
 * RemoveAllData drops the lists and the singleton, and the next access to instance rebuilds the
 * rewards from the template.
 */
using System.Collections.Generic;
using FengBao_StaticData;
/// <summary>
/// 军团BOSS数据
/// CreateDate:2015-06-04
/// </summary>
public class ClubBossDataCenter
{
    public static GC_Get_Club_BossInfo_Msg clubBossInfo;
    /// <summary>
    /// Subtracted from a warehouse item's count when the server confirms it was sent out, so it
    /// must hold the sent amount before that message arrives.
    /// </summary>
    public static int CurSellCount = -1;
    public static GC_ClubBoss_battle_reward_Msg battleReward;

    public List<ClubWarehouseItemData> wareHouseList;
    public bool canSentItem;
    public List<ArmyBossRewardData> firstKillRewards;
    public List<ArmyBossRewardData> reKillRewards;
    /// <summary>
    /// Claimable rewards keyed by boss level; first-kill and repeat-kill entries share these keys,
    /// so a level holds at most one entry.
    /// </summary>
    public Dictionary<int, ArmyBossRewardData> canGetRewards;

    private static ClubBossDataCenter _instance;
    /// <summary>
    /// The first access creates the object and runs InitRewards, and so does the first access after
    /// RemoveAllData sets _instance to null.
    /// </summary>
    public static ClubBossDataCenter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ClubBossDataCenter();
                _instance.InitRewards();
            }
            return _instance;
        }
    }

    public enum ERewardType
    {
        EReward_HadGet = 0,
        EReward_CanGet = 1,
        EReward_NotCanGet = 2,//不可领取,但可显示
    }
    /// <summary>
    /// One reward row per boss level for a kill type; rwType holds its claim state and iconID and
    /// itemType come from the gift's item info.
    /// </summary>
    public class ArmyBossRewardData
    {
        public int giftID;
        public int lv;
        public bool isNew;
        public ERewardType rwType;
        public int itemType;
        public int iconID;
    }

    public class ClubWarehouseItemData
    {
        public ClubBossItem bossItem;
        public ItemTemplateVO template;
    }

    //初始化奖励列表
    private void InitRewards()
    {
        firstKillRewards = new List<ArmyBossRewardData>();
        reKillRewards = new List<ArmyBossRewardData>();
        canGetRewards = new Dictionary<int, ArmyBossRewardData>();
        wareHouseList = new List<ClubWarehouseItemData>();

        // Both lists follow the template array's order, one entry per row each; only the
        // first-kill entries are marked isNew.
        ArmyBossRewardTemplateVO[] datas = ArmyBossRewardTemplateVODataCenter.instance.array;
        foreach (ArmyBossRewardTemplateVO vo in datas)
        {
            ArmyBossRewardData firstRD = new ArmyBossRewardData();
            firstRD.giftID = vo.firstKill;
            firstRD.lv = vo.bossLv;
            firstRD.rwType = ERewardType.EReward_NotCanGet;
            firstRD.isNew = true;
            CommonItemInfoBundle firstBundle = MaterialOriginPanel.GetCommonItemInfo(12, firstRD.giftID, false);
            firstRD.iconID = firstBundle.iconID;
            firstRD.itemType = firstBundle.itemType;
            firstKillRewards.Add(firstRD);

            ArmyBossRewardData reRD = new ArmyBossRewardData();
            reRD.giftID = vo.repeatKill;
            reRD.lv = vo.bossLv;
            reRD.isNew = false;
            reRD.rwType = ERewardType.EReward_NotCanGet;
            CommonItemInfoBundle reBundle = MaterialOriginPanel.GetCommonItemInfo(12, reRD.giftID, false);
            reRD.iconID = reBundle.iconID;
            reRD.itemType = reBundle.itemType;
            reKillRewards.Add(reRD);
        }
    }

    ///  <summary>
    /// ////////////////////////战盟BOSS
    ///  </summary>
    public static void RecieveBossList(GC_Get_Club_BossInfo_Msg msg)
    {
        clubBossInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_INFOLIST);
        //同时向服务器发已领取的奖励
        ClubbossCGMessage.CG_ClubBoss_Lv_Reward_List(true);
    }

    /// <summary>
    /// 收到服务器奖励列表数据
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveClubBoss_RewardList(GC_ClubBoss_Lv_Reward_List_Msg msg)
    {
        int lastRepeatLv = 0;
        int lastFirstLv = 0;
        // Marks first-kill rewards at the levels in msg.fist as claimed and records the highest
        // claimed level in lastRepeatLv, for example fist {1, 2} gives 2.
        if (msg.fist.Count > 0)
        {
            for (int i = instance.firstKillRewards.Count - 1; i >= 0; i--)
            {
                ArmyBossRewardData rd = instance.firstKillRewards[i];
                if (msg.fist.Contains(rd.lv))
                {
                    rd.rwType = ERewardType.EReward_HadGet;
                    if (rd.lv > lastRepeatLv) lastRepeatLv = rd.lv;
                }
            }
        }
        // Every first-kill reward above the highest claimed level and below the current boss level
        // becomes claimable. Example: boss level 5 and last claimed level 2 make levels 3 and 4
        // claimable; a level already in canGetRewards is not added twice, which would throw.
        if (ClubBossDataCenter.clubBossInfo.lv - 1 > lastRepeatLv)
        {
            for (int i = 0, imax = instance.firstKillRewards.Count; i < imax; i++)
            {
                ArmyBossRewardData rd = instance.firstKillRewards[i];
                if (rd.lv > lastRepeatLv && rd.lv < ClubBossDataCenter.clubBossInfo.lv)
                {
                    rd.rwType = ERewardType.EReward_CanGet;
                    if (!instance.canGetRewards.ContainsKey(rd.lv))
                    {
                        instance.canGetRewards.Add(rd.lv, rd);
                    }
                }
            }
        }
        if (msg.repetition.Count > 0)
        {
            // Walks backwards so RemoveAt does not skip the next entry. A repeat-kill reward not
            // yet claimed is dropped when the first-kill reward at the same level is claimable,
            // leaving that level to the first-kill entry.
            for (int i = instance.reKillRewards.Count - 1; i >= 0; i--)
            {
                ArmyBossRewardData rd = instance.reKillRewards[i];
                if (msg.repetition.Contains(rd.lv))
                {
                    rd.rwType = ERewardType.EReward_HadGet;
                    if (rd.lv > lastFirstLv) lastFirstLv = rd.lv;
                }
                else
                {
                    if (HasCanGetFirstKillReward(rd.lv))
                    {
                        instance.reKillRewards.RemoveAt(i);
                    }
                }
            }
        }
        if (ClubBossDataCenter.clubBossInfo.lv - 1 > lastFirstLv)
        {
            // imax is read after the removals above, so the loop covers only the remaining
            // entries; the level window works as for first-kill rewards, using lastFirstLv.
            for (int i = 0, imax = instance.reKillRewards.Count; i < imax; i++)
            {
                ArmyBossRewardData rd = instance.reKillRewards[i];
                if (rd.lv > lastFirstLv && rd.lv < ClubBossDataCenter.clubBossInfo.lv)
                {
                    rd.rwType = ERewardType.EReward_CanGet;
                    if (!instance.canGetRewards.ContainsKey(rd.lv))
                    {
                        instance.canGetRewards.Add(rd.lv, rd);
                    }
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_REWARDLIST);
    }

    /// <summary>
    /// True only if a first-kill reward at this level is currently marked claimable.
    /// </summary>
    private static bool HasCanGetFirstKillReward(int lv)
    {
        foreach (ArmyBossRewardData rd in instance.firstKillRewards)
        {
            if (rd.lv == lv && rd.rwType == ERewardType.EReward_CanGet)
            {
                return true;
            }
        }
        return false ;
    }

    /// <summary>
    /// 收到服务器消息，成功领取了奖励
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_GetReward(GC_Get_ClubBoss_Lv_Reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_GETREWARD);
    }

    /// <summary>
    /// 获取前BOSS等级的奖励
    /// </summary>
    /// <returns></returns>
    public List<ArmyBossRewardData> GetCurLvRewards(int lv,bool isFirst)
    {
        List<ArmyBossRewardData> curRWs = new List<ArmyBossRewardData>();
        if (isFirst)
        {
            foreach (ArmyBossRewardData rd in instance.firstKillRewards)
            {
                if (rd.lv == lv)
                {
                    curRWs.Add(rd);
                }
                else if (rd.lv < clubBossInfo.lv && rd.rwType == ERewardType.EReward_CanGet)
                {
                    curRWs.Add(rd);
                }
            }
        }
        else
        {
            foreach (ArmyBossRewardData rd in instance.reKillRewards)
            {
                if (rd.lv == lv)
                {
                    curRWs.Add(rd);
                }
                else if (rd.lv < clubBossInfo.lv && rd.rwType == ERewardType.EReward_CanGet)
                {
                    curRWs.Add(rd);
                }
            }
        }
        return curRWs;
    }

    /// <summary>
    /// Returns 1 when a first-kill reward matches, 2 when only a repeat-kill reward does, and 0
    /// otherwise. A negative lv matches any claimable reward, lv equal to the boss level matches
    /// claimable rewards at or below it, and any other lv matches only that level; first-kill is
    /// checked first, so 1 wins when both match.
    /// </summary>
    public int HasNewRewardByLv(int lv)
    {
        foreach (ArmyBossRewardData rd in firstKillRewards)
        {
            if (lv < 0)
            {
                if (rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == clubBossInfo.lv)
            {
                if (lv >= rd.lv && rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == rd.lv)
            {
                if (rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
        }
        foreach (ArmyBossRewardData rd in reKillRewards)
        {
            if (lv < 0)
            {
                if (rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 1;
                }
            }
            else if (lv == clubBossInfo.lv)
            {
                if (lv >= rd.lv && rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 2;
                }
            }
            else if (lv == rd.lv)
            {
                if (rd.rwType == ERewardType.EReward_CanGet)
                {
                    return 2;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 收到服务器消息，成功领取到了奖励，进行今日免费战斗
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_GetBattleReward(GC_ClubBoss_battle_reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_GETBattleREWARD);
    }

    /// <summary>
    /// 收到服务器消息，总排行榜的排行
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_TotalRanking(GC_Show_Club_Boss_Rank_Msg msg)
    {
        RankingDataCenter.armyBossRankData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_RANKING);
    }
    /// <summary>
    /// 收到服务器总伤害排行榜的数据
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_RankList(GC_Get_Club_BossRanking_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_HURTRANKLIST);
        if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.bossRankPanel != null)
        {
            ClubBossUIPanel.instance.bossRankPanel.gameObject.SetActive(true);
            ClubBossUIPanel.instance.bossRankPanel.Show(msg.roleList);
        }
    }
    /// <summary>
    /// 接受服务器消息，可以购买次数
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_BuyCount(GC_ClubBoss_Buy_BattleCount_Msg msg)
    {
        // Adds one remaining battle locally per confirmed purchase, without waiting for fresh boss
        // info.
        ClubBossDataCenter.clubBossInfo.surplustimes++;
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_BUYCOUNT);
    }
    /// <summary>
    /// 收到服务器消息，某次仓库数据
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_Warehouse(GC_ClubBoss_Show_BagInfo_List_Msg msg)
    {
        // Items are merged by key into the existing list; items absent from this message are kept.
        instance.canSentItem = msg.issend == 1;
        foreach (ClubBossItem item in msg.showClubBossBagList)
        {
            instance.TurnToWarehouseItemData(item);
        }
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_WAREHOUSE);
    }

    /// <summary>
    /// Updates the entry with the same item key or appends a new one, and refreshes its item
    /// template from the new item id either way.
    /// </summary>
    private void TurnToWarehouseItemData(ClubBossItem item)
    {
        ClubWarehouseItemData data = null;
        foreach (ClubWarehouseItemData temp in wareHouseList)
        {
            if (temp.bossItem.key == item.key)
            {
                data = temp;
                break;
            }
        }
        if (data == null)
        {
            data = new ClubWarehouseItemData();
            wareHouseList.Add(data);
        }
        data.bossItem = item;
        data.template = ItemTemplateVODataCenter.GetTemplateVO(item.itemId, true);
    }
    /// <summary>
    /// 收到服务器消息，发放物品成功后将物品删除
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveArmyBoss_FenFaItem(GC_ClubBoss_Send_Item_Msg msg)
    {
        long key = msg.key;
        RemoveWareHouseItem(key);
        DynamicDataCenter.ReceiveData(EmDataType.ARMY_BOSS_FENFAITEM);
    }

    /// <summary>
    /// Only the first entry with the key is changed; it is removed once its count drops to zero or
    /// below.
    /// </summary>
    private static void RemoveWareHouseItem(long key)
    {
        for (int i = instance.wareHouseList.Count - 1; i >= 0; i--)
        {
            if (key == instance.wareHouseList[i].bossItem.key)
            {
                instance.wareHouseList[i].bossItem.count -= CurSellCount;
                if (instance.wareHouseList[i].bossItem.count <= 0)
                {
                    instance.wareHouseList.RemoveAt(i);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 根据当前等级获取BOSS排位奖励数据
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public ArmyBossRankingTemplateVO GetArmyBossRankingDataByLv(int lv)
    {
        ArmyBossRankingTemplateVO[] datas = ArmyBossRankingTemplateVODataCenter.instance.array;
        foreach (ArmyBossRankingTemplateVO data in datas)
        {
            if (lv >= data.lowerLimit && lv <= data.topLimit)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据VIP等级返回可购次数
    /// </summary>
    /// <param name="vipLV"></param>
    /// <returns></returns>
    public int CanBuyCountByVipLv(int vipLV)
    {
        int cunCount = 0;
        ArmyBossBuyTemplateVO[] datas = ArmyBossBuyTemplateVODataCenter.instance.array;
        ArmyBossBuyTemplateVO lastVO = datas[datas.Length - 1];
        if (vipLV > lastVO.vip)
        {
            cunCount = lastVO.buyNum;
        }
        else
        {
            foreach (ArmyBossBuyTemplateVO data in datas)
            {
                if (data.vip == vipLV && data.buyNum > cunCount)
                {
                    cunCount = data.buyNum;
                }
            }
        }
        return cunCount;
    }

    /// <summary>
    /// Lists are cleared and nulled, so this object must not be used afterwards; clearing _instance
    /// makes the next access build a fresh one. The listed data types also lose their stored data
    /// and callbacks.
    /// </summary>
    public void RemoveAllData()
    {
        clubBossInfo = null;
        firstKillRewards.Clear();
        firstKillRewards = null;
        reKillRewards.Clear();
        reKillRewards = null;
        wareHouseList.Clear();
        wareHouseList = null;


        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_INFOLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_HURTRANKLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_BUYCOUNT);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_WAREHOUSE);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_FENFAITEM);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_REWARDLIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_GETREWARD);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ARMY_BOSS_GETBattleREWARD);
        _instance = null;
    }
}
