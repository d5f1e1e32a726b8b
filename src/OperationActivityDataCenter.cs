/*
 * Keeps the client's list of operation activities and their details, filled from server messages,
 * and answers queries about them. ShowAcitivity applies add, overwrite and remove instructions to
 * the list, matched by activityId. It then announces changes through eventDispatcher under the
 * name of the entry's ActivityType. The ShowActivityDetail overloads attach detail messages to an
 * entry that is already listed and pass that entry on to DynamicDataCenter, so an activity's list
 * message must come before its details. The remaining helpers filter the list by type, build
 * progress text, route jump strings to scenes or panels, and clear the list and listeners on
 * logout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 运营活动
/// </summary>
public static class OperationActivityDataCenter
{
    /// <summary>
    /// Last level red packet message received; ShowLevelRedPacket replaces it on every call.
    /// </summary>
    public static GC_FeeLv_Info_Msg lvRedPacketMsg;
    /// <summary>
    /// 运营活动列表
    /// </summary>
    private static List<OperationActiviyData> activityList = new List<OperationActiviyData>();

    /// <summary>
    /// 活动事件处理
    /// </summary>
    public static EventDispatcher eventDispatcher = new EventDispatcher();

    public static int LimitRecruitHeroId = 0;

    /// <summary>
    /// 等级红包是否开启
    /// </summary>
    public static bool isOpenLvRedPacket = false;

    /// <summary>
    /// Appends four fixed entries to the live list without clearing it, all with activityId 1. The
    /// first three have modelType 1, 2, 1 and item details of five items with ten rewards each. The
    /// fourth has modelType 3 and fifteen exchange items.
    /// </summary>
    public static void Test()
    {
        int i = 0;
        for (; i < 3; ++i)
        {
            OperationActiviyData item = new OperationActiviyData();
            activityList.Add(item);

            item.activityListData = new ActivityList()
            {
                activityId = 1,
                isHot = i % 2,
                activityName = "test_name_"+i,
                activityNotice = "test_notice_" + i,
                modelType = i%2 + 1
            };
            
            item.activityItemDetail = new GC_Show_ActivityDetail_Msg();
            GC_Show_ActivityDetail_Msg d = item.activityItemDetail;
            d.activityId = 1;
            d.globalRewardState = i % 3;
            d.curDay = 3;
            for (int j = 0; j < 5; ++j)
            {
                ActivityItemBean bean = new ActivityItemBean();
                d.activityItemBeanList.Add(bean);
                bean.activityItemId = j;
                bean.progress = "充值 10/100";
                bean.rewardState = 0;
                for (int k = 0; k < 10; ++k)
                {
                    RewardData data = new RewardData();
                    bean.itemRewardList.Add(data);
                    data.rewardKind = 8;
                    data.rewardId = k;
                    data.rewardCount = k;
                }
            }
        }
        
        OperationActiviyData item2 = new OperationActiviyData();
        activityList.Add(item2);
        // i is 3 once the loop ends, so this entry is named test_name_3 and isHot is 3 % 2 = 1.
        item2.activityListData = new ActivityList()
        {
            activityId = 1,
            isHot = i % 2,
            activityName = "test_name_" + i,
            activityNotice = "test_notice_" + i,
            modelType = 3
        };

        item2.activityExchangeDetail = new GC_Show_ExchangeDetail_Msg();
        item2.activityExchangeDetail.exchangeActivityItemList = new List<ExchangeActivityItemBean>();
        for (int j = 0; j < 15; ++j)
        {
            ExchangeActivityItemBean bean = new ExchangeActivityItemBean();
            item2.activityExchangeDetail.exchangeActivityItemList.Add(bean);
            bean.afterConsumeList = new List<RewardData>();
            bean.itemRewardList = new List<RewardData>();
            for (int k = 0; k < 1; ++k)
            {
                RewardData data = new RewardData();
                data.rewardKind = 8;
                data.rewardId = k;
                data.rewardCount = k;
                bean.afterConsumeList.Add(data);
                RewardData data2 = new RewardData();
                data2.rewardKind = 1;
                data2.rewardId = k;
                data2.rewardCount = k;
                bean.itemRewardList.Add(data2);
            }
        }
    }

    public static void ShowLevelRedPacket(GC_FeeLv_Info_Msg msg)
    {
        lvRedPacketMsg = msg;
        // Only isOpen equal to 1 counts as open. The cash panel is refreshed only when an instance
        // currently exists.
        isOpenLvRedPacket = msg.isOpen == 1;
        if (UIRedPacketOpenCashPanel.instance != null)
        {
            UIRedPacketOpenCashPanel.instance.UpdateData(CashRedPacketType.LevelRedPacket, msg);
        }
    }
    /// <summary>
    /// 更新运营活动列表
    /// </summary>
    public static void ShowAcitivity(GC_Show_Activity_Msg msg)
    {
        // Each entry is handled by its operType: 0 removes, 1 adds or overwrites, and 2 only
        // overwrites. Other values are ignored.
        foreach (ActivityList data in msg.activityList)
        {
            if (data.operType == 0)//删除
            {
                OperationActiviyData temp = null;
                // The scan does not stop at a match, so when ids are duplicated the last matching
                // entry is removed.
                foreach (OperationActiviyData list in activityList)
                {
                    if (list.activityListData.activityId == data.activityId)
                        temp = list;
                }
                if (temp != null)
                {
                   
                    // Listeners hear the removal before the entry leaves the list.
                    eventDispatcher.DispatchEvent(((ActivityType)temp.activityListData.type).ToString());
                    activityList.Remove(temp);
                }
            
            }
            else if (data.operType == 1)//新增
            {
                bool isAdd = false;
                foreach (OperationActiviyData list in activityList)
                {
                    // A known id turns the add into an overwrite, and no event fires in that case.
                    if (list.activityListData.activityId == data.activityId)
                    {
                        isAdd = true;
                        list.activityListData = data;
                    }
                }
                if (!isAdd)
                {
                    OperationActiviyData temp = new OperationActiviyData();
                    temp.activityListData = data;
                    activityList.Add(temp);
                    
                    eventDispatcher.DispatchEvent(((ActivityType)temp.activityListData.type).ToString(), temp);
                }
             
            }
            else if (data.operType == 2)//修改
            {
                foreach (OperationActiviyData list in activityList)
                {
                    if (list.activityListData.activityId == data.activityId)
                    {
                        list.activityListData = data;
                        // The event is dispatched after the overwrite, so listeners see the new
                        // data. Every entry with that id gets its own event.
                        eventDispatcher.DispatchEvent(((ActivityType)list.activityListData.type).ToString(), list);
                    }
                }
            }
        }
        
        // Sorting runs once after all entries are applied, and it orders by activityType, not by
        // type.
        activityList.Sort(SortActivityList);

        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }

        // The whole message is forwarded, not the updated list.
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowList, msg);
    }

    public static int SortActivityList(OperationActiviyData left, OperationActiviyData right)
    {
        // When either side lacks data the comparer returns -1 instead of reading a null.
        if (left == null || right == null || left.activityListData == null || right.activityListData == null)
        {
            return -1;
        }
        // For example, activityType 2 against 5 gives a negative value, so the entry with 2 comes
        // first.
        return left.activityListData.activityType.CompareTo(right.activityListData.activityType);
    }

    public static void ShowActivityDetail(GC_Show_ActivityDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData temp = null;
        // Only the first entry with the message's activityId receives the detail. With no match
        // the message is dropped and nothing is forwarded.
        foreach (OperationActiviyData list in activityList)
        {
            if (list.activityListData.activityId == msg.activityId)
            {
                temp = list;
                temp.activityItemDetail = msg;
                break;
            }
        }
        if (temp != null)
        {
            // The entry now holding the detail is what gets forwarded, not the raw message.
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, temp);
        }
        
    }

    /// <summary>
    /// Same lookup as the item detail overload, but the message is stored in
    /// activityExchangeDetail.
    /// </summary>
    public static void ShowActivityDetail(GC_Show_ExchangeDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData temp = null;
        foreach (OperationActiviyData list in activityList)
        {
            if (list.activityListData.activityId == msg.activityId)
            {
                temp = list;
                temp.activityExchangeDetail = msg;
                break;
            }
        }
        if (temp != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, temp);
        }

    }

    /// <summary>
    /// Same lookup again, storing the message in activityJumpDetail.
    /// </summary>
    public static void ShowActivityDetail(GC_Show_GodGamblingDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData temp = null;
        foreach (OperationActiviyData list in activityList)
        {
            if (list.activityListData.activityId == msg.activityId)
            {
                temp = list;
                temp.activityJumpDetail = msg;
                break;
            }
        }
        if (temp != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, temp);
        }

    }


    /// <summary>
    /// 获取要展示的活动列表
    /// </summary>
    /// <returns></returns>
    public static List<OperationActiviyData> GetOperationActivityListShowInPanel()
    {
        // Returns a new list, but the entries in it are the same objects as in the stored list.
        List<OperationActiviyData> list = new List<OperationActiviyData>();
        for (int i = 0; i < activityList.Count; i++)
        {
            // Entries whose type is one of these four ActivityType values are left out of the
            // panel list.
            if (activityList[i].activityListData.type == (int)ActivityType.ActivityType_TimeLimited
                || activityList[i].activityListData.type == (int)ActivityType.ActivityType_LimitRecruitRank
                || activityList[i].activityListData.type == (int)ActivityType.LIMIT_RECRUIT
                || activityList[i].activityListData.type == (int)ActivityType.ActivityType_SilentEmissary)
            {
                continue;
            }
            list.Add(activityList[i]);
        }
        return list;
    }
    /// <summary>
    /// 获取所有运营活动列表
    /// </summary>
    /// <returns></returns>
    public static List<OperationActiviyData> GetAllOperationActiveityList()
    {
        // Returns the stored list itself, so any change made by a caller alters the shared state.
        return activityList;
    }

    /// <summary>
    /// 退出游戏清除数据
    /// </summary>
    public static void RemoveAllData()
    {
        // Clears the entries and the event listeners together. lvRedPacketMsg, isOpenLvRedPacket
        // and LimitRecruitHeroId are left as they are.
        activityList.Clear();
        eventDispatcher.Clean();
    }

    /// <summary>
    /// 判断是否有运营活动活动开放
    /// </summary>
    /// <returns></returns>
    public static bool IsOperationVisiable()
    {
        bool isHasOperation = false;
        if (activityList != null && activityList.Count > 0)
        {
            foreach (var item in activityList)
            {
                // Returns true as soon as one entry has a type other than
                // ActivityType_LimitRecruitRank and LIMIT_RECRUIT. An empty list gives false.
                if (item.activityListData.type != (int)ActivityType.ActivityType_LimitRecruitRank
                    && item.activityListData.type != (int)ActivityType.LIMIT_RECRUIT)
                {
                    isHasOperation = true;
                    break;
                }
            }
        }
        return isHasOperation;
    }

    /// <summary>
    /// 活动条目活动ID获取
    /// </summary>
    /// <returns></returns>
    public static ActivityItemBean GetActivityItemBeanById(this GC_Show_ActivityDetail_Msg activityDetailMsg, int id)
    {
        // Linear search that returns the first item with the given id, or null when none matches.
        foreach (ActivityItemBean item in activityDetailMsg.activityItemBeanList)
        {
            if (item.activityItemId == id)
                return item;
        }
        return null;
    }

    /// <summary>
    /// 活动条目显示文本信息
    /// </summary>
    /// <returns></returns>
    public static string GetProgressText(this ActivityItemBean itembean)
    {
       
        // The progress string is a localization key followed by '#'-separated arguments. For
        // example, "Key#3#$Name" gives key Key, argument 3, and the localized text of Name.
        string[] defineArgs = itembean.progress.Split('#');
        if (defineArgs.Length <= 0)
            return string.Empty;

        string tempStr = defineArgs[0];
        // There are ten argument slots, and unused slots stay null. More than ten arguments makes
        // ConstrainedCopy throw.
        string[] tempData = new string[10];
        Array.ConstrainedCopy(defineArgs, 1, tempData, 0, defineArgs.Length - 1);
        for (int i = 0; i < tempData.Length; i++)
        {
            // Arguments that start with $ are localization keys and are replaced by their
            // localized text.
            if (!string.IsNullOrEmpty(tempData[i]) && tempData[i].StartsWith("$"))
            {
                string key = tempData[i].Substring(1);
                tempData[i] = StormLocalization.Get(key);
            }
        }
        // rewardState 0 picks the key with _Red appended, and any other state picks _Green, so Key
        // becomes Key_Red or Key_Green. Both variants must exist in localization.
        if (itembean.rewardState == 0)
        {
            tempStr += "_Red";
        }
        else
        {
            tempStr += "_Green";
        }
        return string.Format(StormLocalization.Get(tempStr), tempData);
    }
    /// <summary>
    /// 限时招募
    /// </summary>
    /// <param name="msg"></param>
    public static void ShowLimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
    {
        // The VIP flag is set to true only when isOpenVip is 0, and this happens before the detail
        // is forwarded.
        RecruitDataCenter.isOpenLimitRecruitVip = msg.isOpenVip == 0;
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitShowDetail, msg);
    }

    public static void UpdateLimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitUpdateRank, msg);
    }

    public static void UpdateLimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitGetScore, msg);
    }

    /// <summary>
    /// 按钮跳转
    /// </summary>
    /// <param name="jumpStr">跳转的功能面板</param>
    public static void Jump(string jumpStr)
    {
        // A null or empty string does nothing.
        if (!string.IsNullOrEmpty(jumpStr))
        {
           string jump = jumpStr;
           // Three names start scenes directly. Any other string is read as a panel path,
           // optionally followed by a comma and a level id.
           switch (jump)
           {
               case "InfiniteTowerPanel":
                   Main.StartTowerScene();
                   break;
               case "ArenaPanel":
                   Main.StartArenaScene();
                   break;
               case "OrnamentPickPanel":
                   Main.StartOrnamentScene(false, false);
                   break;
               default:
                   //是否更换场景
                   string[] splitStr = jumpStr.Split(new char[]{','});
                   string panelStr = splitStr[0];
                   int levelId = -1;
                   if (splitStr.Length > 1)
                   {
                       // levelId stays -1 when there is no second piece. Otherwise it is whatever
                       // MUtils.PraseInt returns, given -1 as its second argument.
                       levelId = MUtils.PraseInt(splitStr[1], -1);
                   }
                   // For the level panel the id names a battle template. For example,
                   // "City/UIFbLevelPanel,1001" looks up template 1001 and opens the panel with
                   // its waveID passed twice. An unknown id opens nothing.
                   if ("City/UIFbLevelPanel" == panelStr)
                   {
                       if (levelId == -1)
                       {
                           UIPanelManagerLocal.instance.OpenPanel(panelStr);
                       }
                       else
                       {
                           BattleNormalSetVO set = StaticDataCenter.GetBattleNormalTemplate( levelId);
                           if (set != null)
                           {
                               UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel",set.waveID,set.waveID);
                           }
                       }
                   }
                   else
                   {
                       if (levelId == -1)
                       {
                           UIPanelManagerLocal.instance.OpenPanel(panelStr);
                       }
                       else
                       {
                           // Other panels receive the parsed id as their only argument, so "X,5"
                           // opens X with 5.
                           UIPanelManagerLocal.instance.OpenPanel(panelStr, levelId);
                       }
                   }
                   break;
           }
        }
    }

    /// <summary>
    /// 是否存在该活动
    /// </summary>
    /// <param name="activityType"></param>
    /// <returns></returns>
    public static bool IsActivityOpen(ActivityType activityType)
    {
        if (null == activityList || activityList.Count == 0)
        {
            return false;
        }

        // Returns true when any entry's type matches, regardless of list order.
        foreach (OperationActiviyData operationActiviyData in activityList)
        {
            if (operationActiviyData.activityListData.type == (int) activityType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 是否显示活动按钮
    /// </summary>
    /// <returns>The show activity button.</returns>
    /// <param name="functionID">Function.</param>
    public static bool IsShowActivityBtn(int functionID)
    {
        // Both conditions are required: the role must have the function unlocked, and at least one
        // activity template must pass IsFunctionOpen. The template scan stops at the first hit.
        bool flag = false;
        flag = RoleDataCenter.IsFunctionOpened(functionID);
        bool dataFlag = false;
        foreach (var activityData in ActivityTemplateVODataCenter.instance.array)
        {
            if (ActivityTemplateVOExpand.IsFunctionOpen(activityData))
            {
                dataFlag = true;
                break;
            }
        }
        return flag && dataFlag;
    }
}
