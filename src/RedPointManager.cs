/*
 * Keeps the game's badge ("red point") state on one shared instance and tells the UI about it
 * through an EventDispatcher keyed by EmRedPointType names. Server-sent badge entries go through
 * HandleRedPointMessage, which stores lit entries per type in redPointDic and then dispatches each
 * touched type's list. The other public methods compute one badge from data centers such as
 * HeroDataCenter, BagDataCenter or RoleDataCenter and dispatch it directly. By convention a
 * dispatch with no extra arguments (or with 0) turns a badge off, while 1 turns it on and may
 * carry a list or an id for the panel. Several checks use TimerSchedule to send a delayed dispatch
 * later, removing any earlier timer under the same key first so only one is pending. RemoveAllData
 * resets the stored state and listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class RedPointManager
{
    /// <summary>
    /// Signature for the static panelCloseDelegate hook; callers pass any number of untyped
    /// arguments.
    /// </summary>
    public delegate void PanelCloseDelegateFunc(params System.Object[] paras);
    /// <summary>
    /// Static rather than per-instance, so it survives apart from the singleton; RemoveAllData sets
    /// it back to null.
    /// </summary>
    public static PanelCloseDelegateFunc panelCloseDelegate;

    /// <summary>
    /// Lazily created by GetInstance and never replaced; RemoveAllData clears its contents instead.
    /// </summary>
    private static RedPointManager _RedPointManager;

    //请不要改使用以下代码
    public EventDispatcher eventDispatcher = new EventDispatcher();
    /// <summary>
    /// Maps an EmRedPointType name to the entries currently lit for that type. An entry is
    /// identified by its param1 to param5 values. A type's list stays in the map after its last
    /// entry is removed, so later messages for that type still dispatch the empty list.
    /// </summary>
    private Dictionary<string, List<RedPointInfo>> redPointDic = new Dictionary<string, List<RedPointInfo>>();


    /// <summary>
    /// Gate for HeroHasNewPurple: while false, the next call only marks it true and dispatches an
    /// off state without collecting heroes.
    /// </summary>
    private bool isFirst = false;
    /// <summary>
    /// Set on the first call of the parameterless OperationActiviyModeExchange so later calls do
    /// nothing until RemoveAllData resets it.
    /// </summary>
    private bool IsOperationActiviyModeExchange = false;

    /// <summary>
    /// Heroes at purple grade or above found after the first HeroHasNewPurple call and not yet
    /// removed by HeroHasNewPurpleClick.
    /// </summary>
    private List<HeroData> purpleHeroData = new List<HeroData>();

    /// <summary>
    /// RedPointManager
    /// </summary>
    public RedPointManager()
    { }

    /// <summary>
    /// GetInstance
    /// </summary>
    public static RedPointManager GetInstance()
    {
        // Created on first request with no locking, so the first call is expected from a single
        // thread such as Unity's main thread.
        if (_RedPointManager == null)
        {
            _RedPointManager = new RedPointManager();
        }
        return _RedPointManager;
    }
    public void RemoveAllData()
    {
        // Both gates go back to false so the first-call behavior of HeroHasNewPurple and
        // OperationActiviyModeExchange happens again after a reset.
        isFirst = false;
        IsOperationActiviyModeExchange = false;
        // Clearing the dispatcher drops every listener. Badge lists in redPointDic and the purple
        // hero list are cleared here as well.
        redPointDic.Clear();
        purpleHeroData.Clear();
        eventDispatcher.Clean();
        panelCloseDelegate = null;
    }
    /// <summary>
    /// 任务红点消息
    /// </summary>
    /// <param name="msg"></param>
    public void HandleRedPointMessage(GC_Red_Point_Msg msg)
    {
        // Merges each entry into redPointDic. A lit entry (isLight > 0) is added if no stored
        // entry has the same five params. An unlit entry removes the matching stored entry. For
        // example, a stored {param1 = 7} plus an incoming unlit {param1 = 7} empties the list,
        // while an unlit entry for a type never seen before changes nothing.
        foreach (RedPointInfo red in msg.redPointsList)
        {
           // The enum name is the key in both redPointDic and the dispatcher, so listeners
           // subscribe by that same string.
           string type = ((EmRedPointType)red.type).ToString();
           if (redPointDic.ContainsKey(type)) //红点已经存在
           {
               List<RedPointInfo> list = redPointDic[type];
               RedPointInfo rInfo = null;
               foreach (RedPointInfo item in list)
               {
                   // Matching needs all five params equal. Both branches below keep the matched
                   // item, and the isLight test later decides whether to keep or drop it.
                   if (item.param1 == red.param1 && item.param2 == red.param2 && item.param3 == red.param3 && item.param4 == red.param4 && item.param5 == red.param5)
                   {
                       if (red.isLight > 0)
                       {
                           rInfo = item;
                       }
                       else
                       {
                           rInfo = item;
                       }
                   }
               }
               if (rInfo == null)
               {
                   if (red.isLight > 0)
                   {
                       list.Add(red);
                   }
               }
               else
               {
                   if (red.isLight > 0)
                   {
                       // The entry is already stored and still lit, so there is nothing to add;
                       // continue moves to the next message entry.
                       continue;
                   }
                   list.Remove(rInfo);
               }
           }
           else //红点不存在
           {
               // The new list is only put into the map when the entry is lit, so an unlit entry
               // for an unknown type leaves no key behind.
               List<RedPointInfo> list = new List<RedPointInfo>();
               if (red.isLight > 0)
               {
                   list.Add(red);
                   redPointDic.Add(type, list);
               }
           }
        }

        //派发一次消息
        for (int i = 0; i < msg.redPointsList.Count - 1; i++)
        {
            // Dispatches once per run of consecutive equal types, at the last entry of each run
            // except the final one. For types [A, A, B], i = 0 is skipped and i = 1 dispatches A;
            // B is left to the final dispatch below. Types that are not adjacent, such as [A, B,
            // A], dispatch A twice.
            if (msg.redPointsList[i].type == msg.redPointsList[i + 1].type)
            {
                continue;
            }
            string type = ((EmRedPointType)msg.redPointsList[i].type).ToString();
            // Types that never got a list (only unlit entries so far) are skipped, so listeners
            // get no event for them.
            if (redPointDic.ContainsKey(type) && redPointDic[type] != null)
            {
                eventDispatcher.DispatchEvent(type, redPointDic[type]);
            }

        }

        // With zero entries the loop above did not run, and this return stops the last-entry
        // indexing from reading index -1.
        if (msg.redPointsList.Count == 0)
        {
            return;
        }

        //派发最后一次消息
        string type1 = ((EmRedPointType)msg.redPointsList[msg.redPointsList.Count - 1].type).ToString();
        if (redPointDic.ContainsKey(type1) && redPointDic[type1] != null)
        {
            eventDispatcher.DispatchEvent(type1, redPointDic[type1]);
        }

    }
    /// <summary>
    /// 英雄碎片是否有足够可合成的碎片
    /// </summary>
    public void HeroCanComposite()
    {
        // Stops at the first fragment set that can be compounded and dispatches that hero's id. If
        // none can, the bare dispatch turns the badge off.
        List<HeroDebrisData> heroDebrisDataList = HeroDataCenter.GetHeroDebrisData();
        foreach (HeroDebrisData data in heroDebrisDataList)
        {
            // Incomplete entries are logged and skipped instead of ending the scan.
            if (data == null || data.heroDebrisServerData == null || data.heroDebrisTmpl == null)
            {
                Debug.LogError(" some thing is null");
                continue;
            }
            if (data.couldCompound)
            {
                
                eventDispatcher.DispatchEvent(EmRedPointType.HeroCanComposite.ToString(),data.heroDebrisTmpl.heroID);
                return;
            }
        }
        eventDispatcher.DispatchEvent(EmRedPointType.HeroCanComposite.ToString());
    }
    /// <summary>
    /// 是否有任务可以领取
    /// </summary>
    public void TaskCanFinish()
    {
    }
    /// <summary>
    /// 装备碎片是否有足够可合成的碎片
    /// </summary>
    public void EquipFragmentCanComposite()
    {

        // Collects each bag fragment whose owned count has reached its template's stack value and
        // sends the whole list with the on flag.
        List<FragmentDataInfo> allFragmentList = BagDataCenter.GetFragmentInBag();
        List<FragmentDataInfo> fragmentList = new List<FragmentDataInfo>();
        foreach (FragmentDataInfo equip in allFragmentList)
        {
            // For example, count 30 with stack 30 qualifies; count 29 does not.
            if (equip.fragmentBagInfo.count >= equip.fragmentTemplateVO.stack)
                fragmentList.Add(equip);
        }
        if (fragmentList.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.EquipFragmentCanComposite.ToString(), 1, fragmentList);
        }
        else
        {
          eventDispatcher.DispatchEvent(EmRedPointType.EquipFragmentCanComposite.ToString());
        }
}



    /// <summary>
    /// 旗灵武可解锁
    /// </summary>
    public void FlagBeastCanUnlock()
    {
    }
    /// <summary>
    /// 投资计划可领取红点
    /// </summary>
    public void GrowthFundCanAward()
    {
    }
    /// <summary>
    /// 月卡领取红点
    /// </summary>
    public void MonthCardCanAward()
    {
        // The first card with status 1 wins and its rechargeId goes with the event; with no such
        // card the badge is turned off. A null list logs and returns without any dispatch.
        List<MonthCardInfo> monthCardInfos = ChargeDataCenter.GetMonthCardInfo();
        if (monthCardInfos == null)
        {
            Debug.LogError("monthCardList is null");
            return;
        }
        foreach (MonthCardInfo monthCard in monthCardInfos)
        {
            if(monthCard.status == 1)
            {
                eventDispatcher.DispatchEvent( EmRedPointType.MonthCardCanAward.ToString(),monthCard.rechargeId);
                return;
            }
        }
        eventDispatcher.DispatchEvent(EmRedPointType.MonthCardCanAward.ToString());
    }
    /// <summary>
    /// 签到是否可以领取
    /// </summary>
    public void SignInCanSign()
    {
        // Same first-match pattern as the month card check, but the lit state is status 0 and the
        // event carries that entry's type.
        List<SignInInfo> signList = SignInLogic.signInDataList;
        if (signList == null)
        {
            Debug.LogError("signIn list is null");
            return;
        }
        foreach (SignInInfo info in signList)
        {
            if (info.status == 0)
            {
                eventDispatcher.DispatchEvent(EmRedPointType.SignInCanSign.ToString(), info.type);
                return;
            }
        }
        eventDispatcher.DispatchEvent(EmRedPointType.SignInCanSign.ToString());
    }
    /// <summary>
    /// 神秘商店免费次数刷新
    /// </summary>
    public void MysteryShopFreeOpen(int freeNum,long freeTime)
    {
        //当前增加的时间间隔
        MysticalShopSettingTemplateVO templateVO = MysticalShopSettingTemplateVODataCenter.GetTemplateVO((int)MysticalShopType.MYsteriousShop,true);
        // Gives the VIP free-refresh cap (mysticalShopFree); templateVO gives the cooldown per
        // free refresh (freeCD).
        VipPrivilegeTemplateVO vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // Captures the freeNum passed into this call, so the delayed dispatch carries that value,
        // not a value read when the timer fires.
        TimerSchedule.TimerDelegate addDelegate = () =>
        {
            eventDispatcher.DispatchEvent(EmRedPointType.MysteryShopFreeOpen.ToString(),freeNum);
        };
        // Drops any earlier pending timer so only the one scheduled by this call can fire.
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.MysteryShopFreeOpen.ToString());
        // At or above the cap the badge is lit at once and no timer is set.
        if (freeNum >= vipTmpl.mysticalShopFree)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.MysteryShopFreeOpen.ToString(), freeNum);
            return;
        }
        else
        {
          // Time until the cap is reached: the refreshes still missing after the next one, times
          // the cooldown, plus the time left to the next one. For example, a cap of 3, freeNum 1,
          // freeCD 7200 and freeTime 1000 give (3 - 1 - 1) * 7200 + 1000 = 8200.
          long  nextTime = (vipTmpl.mysticalShopFree - freeNum - 1) * templateVO.freeCD + freeTime;
          eventDispatcher.DispatchEvent(EmRedPointType.MysteryShopFreeOpen.ToString());
         TimerSchedule.GetInstance().AddSchedule(EmRedPointType.MysteryShopFreeOpen.ToString(), addDelegate, nextTime);
        }
    }
    /// <summary>
    /// 招募池刷新
    /// </summary>
    public void RecruitCanFree()
    {
        bool isReduceTime = false;
        // A value of 0 or less means a free recruit is available now; a positive value is used as
        // the timer delay.
        long time = RecruitDataCenter.FreeTime;
        TimerSchedule.TimerDelegate addDelegate = () =>
        {
            eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString(), 1);
        };
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.RecruitCanFree.ToString());
        if (time <= 0)
        {
            isReduceTime = true;
        }
        if (!isReduceTime)
        {
            // Badge off now, then the timer dispatches the on state after time has passed.
            eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString());
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.RecruitCanFree.ToString(), addDelegate, time);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.RecruitCanFree.ToString(), 1);
        }
    }
    /// <summary>
    /// 是否有足够极品饰品碎片可以合成 饰品碎片合成
    /// </summary>
    public void OrnementCanComposite()
    {
       // Gathers each pickable ornament template with enough chips and sends the list with the on
       // flag; an empty list turns the badge off.
       List<OrnamentsTemplateVO> ornaments = OrnamentDataCenter.GetShiPingPickItems();
       List<OrnamentsTemplateVO> pickOrnaments = new List<OrnamentsTemplateVO>();
       foreach (OrnamentsTemplateVO ornament in ornaments)
       {
           if (OrnamentDataCenter.IsOrnmentChipsEnough(ornament))
           {
               pickOrnaments.Add(ornament);
           }
       }

       if (pickOrnaments.Count > 0)
       {
           eventDispatcher.DispatchEvent(EmRedPointType.OrnementCanComposite.ToString(),1, pickOrnaments);
       }
       else
       {
           eventDispatcher.DispatchEvent(EmRedPointType.OrnementCanComposite.ToString());
       }
    }
    /// <summary>
    /// 英雄是否有佳品装备红点
    /// </summary>
    public void HeroHasStrongEquip()
    {   
        // Only heroes in the active formation count: the PvP formation once PvP is open, otherwise
        // the PvE formation. For each counted hero, six slot checks fill one list per slot and a
        // combined list of heroes with at least one stronger item.
        List<HeroData> heroDatas = HeroDataCenter.GetHeroData();

        List<HeroData> hasStrongEquipHero = new List<HeroData>() ;
        List<HeroData> weaponHasEquipHero = new List<HeroData>();
        List<HeroData> helmetHasEquipHero = new List<HeroData>();          
        List<HeroData> clothHasEquipHero = new List<HeroData>();           
        List<HeroData> shoesHasEquipHero = new List<HeroData>();
        List<HeroData> treasureHasEquipHero = new List<HeroData>();
        List<HeroData> rueHasEquipHero = new List<HeroData>();
        foreach (HeroData data in heroDatas)
        {
            if (RoleDataCenter.IsFunctionOpened((int)EmFunctionType.PVP))
            {
                //不在PVP阵容的英雄不显示在红点机制之内
                if (!IsOnPvPFormation(data))
                {
                    continue;
                }
            }
            else
            {
                //不在PVE阵容的英雄不显示在红点机制之内
                if (!IsOnPveFormation(data))
                {
                    continue;
                }
            }
            int weaponNum = 0;     
            int helmetNum = 0;   
            int clothNum = 0;      
            int shoesNum = 0;    
            int treasureNum = 0;
            int rueNum = 0; 

            // Each slot list receives the hero when the bag holds a stronger item for that
            // position for this hero's key; the counts then feed the combined check.
            List<EquipDataInfo> weaponEquipListInEquip = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.WUQI, data.heroServerData.key);  //武器                     
            if (weaponEquipListInEquip.Count > 0)
            {
                weaponHasEquipHero.Add(data);
            }
            weaponNum = weaponEquipListInEquip.Count;

            List<EquipDataInfo> helmetEquipListInEquip = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.TOUKUI, data.heroServerData.key);  //头盔                     
            if (helmetEquipListInEquip.Count > 0)
            {
                helmetHasEquipHero.Add(data);
            }
            helmetNum = helmetEquipListInEquip.Count;

            List<EquipDataInfo> clothEquipListInEquip = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.KAIJIA, data.heroServerData.key);  //铠甲                     
            if (clothEquipListInEquip.Count > 0)
            {
                clothHasEquipHero.Add(data);
            }
            clothNum = clothEquipListInEquip.Count;

            List<EquipDataInfo> shoesEquipListInEquip = BagDataCenter.GetStrongEquipsInHeroPosition(EmEquipPosition.XIEZI, data.heroServerData.key);  //鞋子                     
            if (shoesEquipListInEquip.Count > 0)
            {
                shoesHasEquipHero.Add(data);
            }
            shoesNum = shoesEquipListInEquip.Count;

            // Treasure and amulet slots use ornament data rather than the equipment bag but follow
            // the same rule.
            List<OrnamentDataInfo> treasureEquipListInEquip = OrnamentDataCenter.GetStrongShiPinsInBagByType(EmEquipPosition.FABAO, data.heroServerData.key);  //法宝                     
            if (treasureEquipListInEquip.Count > 0)
            {
                treasureHasEquipHero.Add(data);
            }
            treasureNum = treasureEquipListInEquip.Count;

            List<OrnamentDataInfo> rueEquipListInEquip = OrnamentDataCenter.GetStrongShiPinsInBagByType(EmEquipPosition.HUFU, data.heroServerData.key);  //护符                     
            if (rueEquipListInEquip.Count > 0)
            {
                rueHasEquipHero.Add(data);
            }
            rueNum = rueEquipListInEquip.Count;


            if (weaponNum > 0 || helmetNum > 0 || clothNum > 0 || shoesNum > 0 || treasureNum > 0 || rueNum > 0)
            {
                hasStrongEquipHero.Add(data);
            }
        }

        // Per-slot events use the type name with the slot number appended, 1 to 6 in the order
        // weapon, helmet, cloth, shoes, treasure, amulet. For example, the weapon event key is
        // "HeroHasStrongEquip1", and its on payload is (1, hero list, 1).
        if (weaponHasEquipHero.Count >0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 1, 1, weaponHasEquipHero, 1);
        
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 1);
        }

        if (helmetHasEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 2, 1, helmetHasEquipHero, 2);

        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 2);
        }

        if (clothHasEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 3, 1, clothHasEquipHero, 3);

        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 3);
        }

        if (shoesHasEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 4, 1, shoesHasEquipHero, 4);

        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 4);
        }

        if (treasureHasEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 5, 1, treasureHasEquipHero, 5);

        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 5);
        }
        
        if (rueHasEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 6, 1, rueHasEquipHero, 6);

        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString() + 6);
        }

        // The unsuffixed event is on when any slot had a hero, and it carries the combined list.
        if (hasStrongEquipHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString(), 1, hasStrongEquipHero);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip.ToString());
        }


    }
    /// <summary>
    /// 战场是否可领取
    /// </summary>
    public static void BattleFieldCanGetStar()
    {

    }
    /// <summary>
    /// 是否有剩余可挑战的战斗次数
    /// </summary>
    public void BattleFiledEliteCanFight()
    {

    }

    /// <summary>
    /// 英雄获取红点
    /// </summary>
    /// <param name="heroDataList"></param>
    public void HeroHasNewPurple(List<HeroData> heroDataList)
    {
        // The first call after startup or RemoveAllData only dispatches 0; heroes passed in that
        // call are not collected.
        if (!isFirst)
        {
            isFirst = true;
            GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), 0);
            return;
        }
        foreach (HeroData heroData in heroDataList)
        {
            // Adds heroes not already listed whose template grade is at least purple, so repeated
            // calls do not duplicate entries.
            if (!purpleHeroData.Contains(heroData) && heroData.heroTmpl.grade >= (int)EmHeroGrade.purple)
            {
                purpleHeroData.Add(heroData);
            }
        }
        // Sends the whole pending list, including heroes from earlier calls, until
        // HeroHasNewPurpleClick removes them.
        if (purpleHeroData.Count > 0)
        {
            GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), 1, purpleHeroData);

        }
        else
        {
            GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), 0);
        }
    }
    /// <summary>
    /// 点击英雄新获得
    /// </summary>
    /// <param name="herodata"></param>
    public void HeroHasNewPurpleClick(HeroData herodata)
    {
        // Removing an unknown hero does nothing; the badge is then re-sent from whatever remains,
        // 0 once the list is empty.
        if (purpleHeroData.Contains(herodata))
        {
            purpleHeroData.Remove(herodata);
        }

        if (purpleHeroData.Count > 0)
        {
            GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), 1, purpleHeroData);
        }
        else
        {
            GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.HeroHasNewPurple.ToString(), 0);
        }
    }
    /// <summary>
    /// 打折商店刷新
    /// </summary>
    public void PriceShopUpdate(long reFreshTime)
    {
        // Turns the badge off before deciding on a timer, so a non-positive reFreshTime leaves it
        // off with nothing scheduled.
        eventDispatcher.DispatchEvent(EmRedPointType.PriceShopUpdate.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.PriceShopUpdate.ToString());
        if (reFreshTime > 0)
        {

            TimerSchedule.TimerDelegate timerDelegate = () =>
            {
                // When the timer fires it does not dispatch; it sends a special-price shop request
                // instead.
                SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1, true);
            };
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.PriceShopUpdate.ToString(), timerDelegate, reFreshTime);
        }
    }
    /// <summary>
    /// 招募是否有免费次数
    /// </summary>
    public void TreasureHaveFree()
    {
        // The badge is first turned off and any pending timer removed. If any lottery is free now
        // the badge is lit, otherwise a timer lights it after the smallest cooldown found.
        GC_Show_Lottery_Msg msg = TreasureDataCenter.GetTreasureServerData();
        eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.TreasureHaveFree.ToString());
        bool haveFree = false;
        // Used as the delay when no lottery lowers it, for example when every template lookup
        // fails or no day-type entry has times left.
        long freeCDTime = 100000000;
        foreach (LotteryInfo info in msg.lotteryList)
        {
            LotteryTemplateVO template = LotteryTemplateVODataCenter.GetTemplateVO(info.id, true);
            if (template != null)
            {
                if (template.freeType == (int)EmLotteryFreeType.Day)
                {
                    // Day-type lotteries only count while leftTimes is above zero, both for being
                    // free now and for supplying a cooldown.
                    if (info.freeCdTime == 0 && info.leftTimes > 0)
                    {
                        haveFree = true;
                    }
                    else if (info.leftTimes > 0 && freeCDTime > info.freeCdTime)
                    {
                        freeCDTime = info.freeCdTime;
                    }
                }
                else if (template.freeType == (int)EmLotteryFreeType.Time)
                {
                    // Time-type lotteries ignore leftTimes: a zero cooldown means free now.
                    if (info.freeCdTime == 0)
                    {
                        haveFree = true;
                    }
                    else if (freeCDTime > info.freeCdTime)
                    {
                        freeCDTime = info.freeCdTime;   
                    }
                }
            }

        }
        // For example, cooldowns 300 and 120 with neither at 0 schedule the timer at 120.
        if (haveFree)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString(), 1);
        }
        else
        {
            TimerSchedule.TimerDelegate timerDelegate = () =>
            {
                eventDispatcher.DispatchEvent(EmRedPointType.TreasureHaveFree.ToString(), 1);

            };
            TimerSchedule.GetInstance().AddSchedule(EmRedPointType.TreasureHaveFree.ToString(), timerDelegate, freeCDTime);
        }
    }
    /// <summary>
    /// 首冲是否可领取
    /// </summary>
    public void FirstRechargeCanGet()
    {
        GC_Charge_First_Msg firstRechargeMsg = ChargeDataCenter.GetFirstRechargeInfo();
        // Off first; it is lit only when the message exists and chargeFirst is 1, so a null
        // message leaves the badge off.
        eventDispatcher.DispatchEvent(EmRedPointType.FirstRechargeCanGet.ToString());
        if (firstRechargeMsg != null)
        {
            if (firstRechargeMsg.chargeFirst == 1)
            {
                eventDispatcher.DispatchEvent(EmRedPointType.FirstRechargeCanGet.ToString(), 1);
            }
        }
    }
    /// <summary>
    /// 广播有可以购买的竞技场奖励商店
    /// </summary>
    /// <param name="msg"></param>
    public void RewardShopCanBuy(GC_Arena_History_Msg msg)
    {
        // Does nothing before PvP is unlocked or without arena history; this check shows a pop-up
        // tip instead of dispatching a badge event.
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionType.PVP))
        {
            return;
        }
        if (msg == null)
        {
            return;
        }
        int minRank = msg.rank;
        // The window covers shop entries whose ranking is from rank up to but excluding rank +
        // upRank. For example, rank 100 and upRank 50 cover rankings 100 to 149.
        int maxRank = msg.rank + msg.upRank;
        foreach (ShopData shop in ShopDataCenter.rewardShopList)
        {
            if (shop.tmpl.ranking < maxRank && shop.tmpl.ranking >= minRank)
            {
                // An entry qualifies if it still has stock or its shopModel is 1. The tip is shown
                // once for the first match, and the method returns.
                if (shop.num > 0|| shop.tmpl.shopModel == 1)
                {
                    string content1 = StormLocalization.Get("RewardShopCanBuy_tip");
                    UIPopTipsManager.PopText(content1, true, "ffffff");
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 是否有战力较高的英雄没放上阵
    /// </summary>
    public void PvpHaveStrongHero()
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunctionType.PVP))
        {
            return;
        }
        List<HeroData> allHero = HeroDataCenter.GetHeroData();
        // The player's level template gives pvpPlayer, the number of formation seats; the method
        // returns with no event if that template is missing.
        PlayerExpTemplateVO playerTmpl = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv, true);
        if (playerTmpl == null)
        {
            return;
        }
        // Checks only the first min(hero count, pvpPlayer) heroes. For example, 10 heroes and
        // pvpPlayer 5 check 5.
        int sumHero = allHero.Count < playerTmpl.pvpPlayer ? allHero.Count : playerTmpl.pvpPlayer;
        // The list is copied before sorting so HeroDataCenter's own list order is not changed.
        List<HeroData> stortList = new List<HeroData>(allHero);
        stortList.Sort(HeroDataCenter.SortHeroByPower);
        List<HeroData> pvpHero = new List<HeroData>();
        List<HeroData> stortHero = new List<HeroData>();
        // If any checked hero is missing from the PvP formation, the badge is lit. In both cases
        // the full checked list is sent.
        for (int i = 0; i < sumHero; i++)
        {
            if (!IsOnPvPFormation(stortList[i]))
            {
                pvpHero.Add(stortList[i]);
            }
            stortHero.Add(stortList[i]);
        }
        if (pvpHero.Count > 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.PvpHaveStrongHero.ToString(), 1, stortHero);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.PvpHaveStrongHero.ToString(), 0, stortHero);
        }
    }
    //是否在pvp阵上
    private bool IsOnPvPFormation(HeroData heroData)
    {
        // Thin wrapper so the formation checks in this class share one call site with
        // IsOnPveFormation.
        return ArenaDataCenter.IsOnPvPFormation(heroData);        
    }

    //是否在pve阵上
    private bool IsOnPveFormation(HeroData heroData)
    {
        // Linear scan matching the hero's server key against the PvE formation's hero keys.
        foreach (RoleHeroBean roleHeroBean in RoleDataCenter.pveRoleHeroList)
        {
            if (heroData.heroServerData.key == roleHeroBean.heroKey)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 体力恢复提示
    /// </summary>
    public void CanStrengthRaise()
    {
        // Off first; both timers are cleared before a new decision. The "cancel" suffix keys a
        // second timer and event that mark the end of a recovery window.
        eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString());
        // Captured once; the timer delays below are differences from this value.
        long time = StrengthRaiseDataCenter.GetCurDayTimeJavaLong();
        strengthResumeTemplateVO template = StrengthRaiseDataCenter.GetCurStrengthResumeTmpl(time);
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.CanStrengthRaise.ToString());
        TimerSchedule.GetInstance().RemoveSchedule(EmRedPointType.CanStrengthRaise.ToString() + "cancel");
        TimerSchedule.TimerDelegate timer = () =>
        {
            eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString(),1);
        };

        TimerSchedule.TimerDelegate cancelTimer = () =>
        {
            eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString() + "cancel");
        };

        // Schedules the next window: the on event at resumeStartTime - time and the cancel event
        // at resumeEndTime - time. For example, time 36000 and a start of 43200 give a delay of
        // 7200. If no next template exists, nothing is scheduled.
        CommonDefine.voidfunc getNextTmpl = () =>
        {
            strengthResumeTemplateVO tmpl = StrengthRaiseDataCenter.GetNextStrengthResumeTmpl(time);
            if (tmpl != null)
            {
                TimerSchedule.GetInstance().AddSchedule(EmRedPointType.CanStrengthRaise.ToString(), timer,tmpl.resumeStartTime - time);
                TimerSchedule.GetInstance().AddSchedule(EmRedPointType.CanStrengthRaise.ToString() + "cancel", cancelTimer, tmpl.resumeEndTime - time);
            }
        };
            

        if (template == null)
        {
            getNextTmpl();
            return;
        }
        // The current window is lit only while its ID is above StrengthRaiseDataCenter.status;
        // otherwise the next window is scheduled instead.
        if (template.ID > StrengthRaiseDataCenter.status)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.CanStrengthRaise.ToString(), 1);
        }
        else
        {
            getNextTmpl();
        }
    }
    /// <summary>
    /// 有新开启功能可以领奖了
    /// </summary>
    /// <param name="isHave"></param>
    public void NewFunctionOpen(bool isHave)
    {
        // Direct on/off switch from the caller's flag, with no data lookup.
        if (isHave)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.NewFunctionOpen.ToString(),1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.NewFunctionOpen.ToString());
        }
    }
    /// <summary>
    /// 当前是否有可以进行的日常任务 如果有宝箱领取则提示
    /// </summary>
    public void DailyTaskCanDo()
    {
        bool haveCanDoTask = false;
        List<DailyTaskData> taskList = DailyTaskDatacenter.GetDailyTaskList();
        // The badge is lit if any task is in any state other than unfinish. The scan stops at the
        // first such task.
        foreach (DailyTaskData task in taskList)
        {
            if (task.GetTaskStatus() != DailyTaskData.DailyTaskStatus.unfinish)
            {
                haveCanDoTask = true;
                break;
            }
        }
        List<int> boxList = DailyTaskDatacenter.boxList;
        // The badge is also lit while fewer chests are claimed than the chest table defines. For
        // example, 3 chests with 2 in boxList is still lit.
        if (dailychestTemplateVODataCenter.instance!=null && boxList.Count < dailychestTemplateVODataCenter.instance.array.Length)
        {
            haveCanDoTask = true;
        }
        if (haveCanDoTask)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.DailyTaskCanDo.ToString(), 1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.DailyTaskCanDo.ToString());
        }
    }
    /// <summary>
    /// 战场-特殊可战斗标示
    /// </summary>
    public void BattleWaveSpacialCanFight()
    {
        // Sends 0 when the feature is closed, then still goes on to compute the counts below.
        bool isOpenWave = RoleDataCenter.IsFunctionOpened((int)EmFunctionType.WAVE_SPACIAL);
        if (!isOpenWave)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(),0);
        }
        // Remaining attempts are the base count plus bought minus used. For example, 5 + 2 - 4 =
        // 3.
        int haveTimes = StaticDataCenter.GetConstVO().eliteBattle + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        if (haveTimes <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 0);
        }
        else
        {
            int couldFightNum = 0;
            List<WaveInfo> list = BattleFieldDataCenter.eliteBattleFieldList;
            foreach (WaveInfo info in list)
            {
                BattleNormalSetVO battleTmpl = BattleNormalSetVODataCenter.GetTemplateVO(info.waveId, true);
                if (battleTmpl == null)
                {
                    continue;
                }
                // A wave's remaining replays are clamped at zero so over-used waves cannot cancel
                // out others. For example, rePlayTimes 3 with num 5 adds 0, not -2.
                int leftTimes = battleTmpl.rePlayTimes - info.num;
                if (leftTimes < 0)
                {
                    leftTimes = 0;
                }
                couldFightNum += leftTimes;
            }
            // The badge is lit only when both the shared attempt pool and at least one wave have
            // remaining plays.
            if (couldFightNum <= 0)
            {
                eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 0);
            }
            else
            {
                eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveSpacialCanFight.ToString(), 1);
            }
        }
    }
    /// <summary>
    /// 战场-困难 可战斗标示
    /// </summary>
    public void BattleWaveNightmareCanFight()
    {
        // Same structure as BattleWaveSpacialCanFight, using the hard-mode constants, counters and
        // wave list.
        bool isOpenWave = RoleDataCenter.IsFunctionOpened((int)EmFunctionType.WAVE_NIGHTMARE);
        if (!isOpenWave)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(),0);
        }
        List<WaveInfo> list = BattleFieldDataCenter.nightmareBattleFieldList;
        int haveTimes = StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        if (haveTimes <= 0)
        {
            eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 0);
        }
        else
        {
            int couldFightNum = 0;
            foreach (WaveInfo info in list)
            {
                BattleNormalSetVO battleTmpl = BattleNormalSetVODataCenter.GetTemplateVO(info.waveId, true);
                if (battleTmpl == null)
                {
                    continue;
                }
                int leftTimes = battleTmpl.rePlayTimes - info.num;
                if (leftTimes < 0)
                {
                    leftTimes = 0;
                }
                couldFightNum += leftTimes;
            }
            if (couldFightNum <= 0)
            {
                eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 0);
            }
            else
            {
                eventDispatcher.DispatchEvent(EmRedPointType.BattleWaveNightmareCanFight.ToString(), 1);
            }
        }
    }
    /// <summary>
    /// 运营活动-兑换模式，标示所有类型2的红点
    /// </summary>
    public void OperationActiviyModeExchange()
    {
        // Runs only once until RemoveAllData resets the gate. It lights each listed activity whose
        // modelType is 2 through the overload below.
        if (IsOperationActiviyModeExchange)
        {
            return;
        }
        IsOperationActiviyModeExchange = true;
        List<OperationActiviyData> list = OperationActivityDataCenter.GetOperationActivityListShowInPanel();
        foreach (OperationActiviyData data in list)
        {
            if (data.activityListData.modelType == 2)//兑换模式
            {
                OperationActiviyModeExchange(data.activityListData.activityId, 1);
            }
        }
      
    }
    /// <summary>
    /// 运营兑换模式点击
    /// </summary>
    public void OperationActiviyModeExchange(int activityId,  int isLight)
    {
        // Wraps the change in a one-entry message so it goes through HandleRedPointMessage's
        // matching and dispatch. Only param1 is set to the activity id and the other params keep
        // their defaults, so it matches stored entries built the same way.
        GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
        msg.redPointsList = new List<RedPointInfo>();
        RedPointInfo redInfo = new RedPointInfo();
        redInfo.isLight = isLight;
        redInfo.type = (int)EmRedPointType.OperationActiviyModeExchange;
        redInfo.param1 = activityId;
        msg.redPointsList.Add(redInfo);
        HandleRedPointMessage(msg);
    }
    /// <summary>
    /// 贡献界面的战令窗口条件开启
    /// </summary>
    public void ClubContributClicked( int isLight)
    {
        // Builds a one-entry ClubRedPoint message with param1 set to 2 and isLight from the
        // caller, then merges it like a server message.
        GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
        msg.redPointsList = new List<RedPointInfo>();
        RedPointInfo redInfo = new RedPointInfo();
        redInfo.isLight = isLight;
        redInfo.type = (int)EmRedPointType.ClubRedPoint;
        redInfo.param1 = 2;
        msg.redPointsList.Add(redInfo);
        HandleRedPointMessage(msg);
    }

    public void GodBeastSoulCanCompound()
    {
        // Sends an explicit 0 rather than a bare dispatch for the off state.
        if (GodBeastDataCenter.IsAnyEquipedSoulTypeCouldCompound())
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GodBeastSoulCanCompound.ToString(), 1);
        }
        else
        {
            eventDispatcher.DispatchEvent(EmRedPointType.GodBeastSoulCanCompound.ToString(), 0);
        }
    }

    public void GodBeastHigherSoulToEquip()
    {
        // The list length doubles as the flag: 0 when empty, otherwise the number of soul types,
        // with the list attached.
        List<int> soulTypeList = GodBeastDataCenter.IsThereHigherLvSoulToEquip();
        eventDispatcher.DispatchEvent(EmRedPointType.GodBeastHigherSoulToEquip.ToString(), soulTypeList.Count, soulTypeList);
    }

    //战位可升阶
    /// <summary>
    /// 阵上武将可升阶+1
    /// </summary>
    public void FormationHeroCouldUpGrade()
    {
        // Empty formation, hero list or bag returns before any dispatch, so listeners receive no
        // event from this call.
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        if(formation.Count==0)
        {
            return ;
        }
        List<HeroData> heros = HeroDataCenter.GetHeroData();
        if(heros.Count==0)
        {
            return ;
        }
        List<ItemDataInfo> items = BagDataCenter.GetItemsInBag();//赎罪券需要配道具
        if(items.Count==0)
        {
              return ;
        }

        // Flags stay 0 for seats with no formation entry or whose hero lookup fails. A formation
        // index outside 0 to 8 would throw IndexOutOfRangeException.
        int[] flags = new int[9];  //阵位索引从1开始，1-8为阵位上的索引，第0位不使用
        //逐个英雄判断是否有升阶红点
        for (int i=0;i<formation.Count;i++)
        {
            ArenaEmbattleInfo info = formation[i];
            HeroData data= HeroDataCenter.GetHeroDataByHeroId(info.heroId);
            if(data==null)
            {
                continue;
            }
            flags[info.index] = HeroDataCenter.CouldUpgrade(data) ? 1 : 0;
        }
        string str = "UpGrade: ";
        string type = EmRedPointType.FormationHeroCouldUpgrade.ToString();
        int anyFlag = 0;
        // Sends one event per seat, keyed by the type name plus the seat number 1 to 8, and builds
        // a debug log line. anyFlag becomes 1 at the first seat that can upgrade.
        for (int i =1;i<flags.Length;i++)
        {
            eventDispatcher.DispatchEvent(type + i.ToString(), (flags[i]));
            str += i + " = " + flags[i] + ", ";
            if(anyFlag == 0 && flags[i]>0)
            {
                anyFlag = 1;
            }
        }
        Debug.Log(str);
        //额外处理，任一阵位有红点则整体标记
        eventDispatcher.DispatchEvent(type, anyFlag, flags);  
    }

    /// <summary>
    /// 阵上武将可阶位
    /// </summary>
    public void FormationHeroCouldAdvance()
    {
        // Mirrors FormationHeroCouldUpgrade, asking HeroDataCenter.CouldAdvance instead of
        // CouldUpgrade, with the same early returns, seat events and summary event.
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        if(formation.Count==0)
        {
            return ;
        }
        List<HeroData> heros = HeroDataCenter.GetHeroData();
        if(heros.Count==0)
        {
            return ;
        }
        List<ItemDataInfo> items = BagDataCenter.GetItemsInBag();//赎罪券需要配道具
        if(items.Count==0)
        {
              return ;
        }

        int[] flags = new int[9];  //阵位索引从1开始，1-8为阵位上的索引，第0位不使用
        for(int i=0;i<formation.Count;i++)
        {
            ArenaEmbattleInfo info = formation[i];
            HeroData data= HeroDataCenter.GetHeroDataByHeroId(info.heroId);
            if(data==null)
            {
                continue;
            }
            flags[info.index] = HeroDataCenter.CouldAdvance(data) ? 1 : 0;
        }
        string str = "Advance: ";
        string type = EmRedPointType.FormationHeroCouldAdvance.ToString();
        int anyFlag = 0;
        for (int i =1;i<flags.Length;i++)
        {
            eventDispatcher.DispatchEvent(type + i.ToString(), (flags[i]));
            str += i + " = " + flags[i] + ", ";
            if(anyFlag == 0 && flags[i]>0)
            {
                anyFlag = 1;
            }
        }
        Debug.Log(str);
        eventDispatcher.DispatchEvent(type, anyFlag, flags);  
    }

    /// <summary>
    /// 阵位空，有比阵位上战力高的可上阵的英雄
    /// </summary>
    public void FormationCouldSendHero()
    {
        // Seat states: 0 empty and unused, 1 empty with a spare hero to fill it, 2 occupied, 3
        // locked by player level. Only state 1 lights a seat.
        List<HeroData> heros = HeroDataCenter.GetHeroData();
        if(heros.Count==0)
        {
            return ;
        }
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        int[] flags = new int[9];  //阵位索引从1开始，1-8为阵位上的索引，第0位不使用

        //遍历阵型英雄，已上阵的阵位标记为2
        for(int i = 0;i<formation.Count;++i)
        {
            ArenaEmbattleInfo info = formation[i];
            flags[info.index] = 2;
        }
        //遍历阵型位置，没有封闭的标记为1，表示空的
        int formationLock = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv, true).pvpPlayer;
        int sendCanCount = 0;
        for (int i = 1; i <= 8; i++)
        {
            if(i > formationLock)   //封闭置空置为3
            {
                flags[i] = 3;
                continue;
            }
            if (flags[i] != 0) continue;
            // Spare heroes are the ones not in the formation. For example, 5 heroes with 3 seated
            // at seats 1 to 3 and pvpPlayer 5 mark seats 4 and 5 as 1 and seats 6 to 8 as 3.
            if(sendCanCount < heros.Count-formation.Count)
            {
                sendCanCount++;
                flags[i] = 1;
            }
            else
            {
                // Once the spare heroes run out, later seats keep their current values; they are
                // sent as 0 below unless already 1.
                break;  //之后的阵位状态改也没有意义，已经无法上阵了
            }
        }
        string str = "SendHero: ";
        string type = EmRedPointType.FormationCouldSendHero.ToString();
        int anyFlag = 0;
         for (int i =1;i<flags.Length;i++)
        {
            // Per-seat events send only 1 or 0. The summary event after the loop carries the full
            // flag array so a listener can tell occupied seats from locked ones.
            eventDispatcher.DispatchEvent(type + i.ToString(),   (flags[i]==1)? 1:0);
            str += i + " = " + flags[i] + ", ";
            if(anyFlag == 0 && flags[i]==1)
            {
                anyFlag = 1;
            }
        }
        Debug.Log(str);
        //额外标记，任一阵位有红点则阵位显示可上阵
        eventDispatcher.DispatchEvent(type, anyFlag, flags);
    }
}
