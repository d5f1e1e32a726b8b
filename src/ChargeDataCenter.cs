/*
 * Caches the player's recharge state from server messages: the first-recharge status,
 * first-recharge double entries, month cards and the daily VIP gift flag. Each receive or update
 * stores the data and raises the matching DynamicDataCenter event, and the first-recharge path
 * also refreshes the red point and the main city button group. Month card and charge lists keep
 * only entries that have a ChargeStatusTemplateVODataCenter template.
 */
using System.Collections.Generic;
using FengBao_StaticData;

public class ChargeDataCenter 
{
    public const int APPSTORE = 1;
    public const int ANDROID = 2;

    //所有首冲信息
    static GC_Charge_First_Msg firstRechargeInfo;
	//角色是否可以领取首充奖励
	public static bool canPlayFirstRechargeReward = false;
    static List<ChargeFirstDoubleInfo> chargeFirstDouble = new List<ChargeFirstDoubleInfo>();
	static List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();
    public static bool hasGetDailyVipGifBag = false;

    public static void ReceiveFirstRechargeInfo(GC_Charge_First_Msg info)
    {
        //1未充值 2未领取奖励 3已领取奖励
        if (firstRechargeInfo != null)
        {
            // canPlayFirstRechargeReward turns true only on a change from 1 to 2 between two
            // received messages, so the very first message never sets it.
            if (firstRechargeInfo.chargeFirst == 1 && info.chargeFirst == 2)
            {
                canPlayFirstRechargeReward = true;
            }
        }

        firstRechargeInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DATA);
        RedPointManager.GetInstance().FirstRechargeCanGet();
        if (MainCityUIPanel.instance != null)
            MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static GC_Charge_First_Msg GetFirstRechargeInfo()
    {
        return firstRechargeInfo;
    }

    public static void ReceiveFirstRechargeDoubleInfo(GC_Charge_First_Double_Msg info)
    {
        chargeFirstDouble = info.chargeFirstDoubleList;
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static void UpdateFirstRechargeDoubleInfo(GC_Update_Charge_First_Double_Msg info)
    {
        // Removes the entry with the same chargeId and appends the new one at the end, so the list
        // order can change.
        foreach (ChargeFirstDoubleInfo item in chargeFirstDouble)
        {
            if (item.chargeId == info.chargeFirstDouble.chargeId)
            {
                chargeFirstDouble.Remove(item);
                break;
            }
        }
        chargeFirstDouble.Add(info.chargeFirstDouble);
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static List<ChargeFirstDoubleInfo> GetFirstRechargeDoubleInfo()
    {
        return chargeFirstDouble;
    }

    public static void ReceiveMonthCardInfo(GC_Show_MonthCard_Info_Msg info)
    {
        // Rebuilds the list from scratch, dropping cards that have no status template.
        monthCardList.Clear();

        foreach (MonthCardInfo monthCardTemp in info.monthCardList)
        {
            if (ChargeStatusTemplateVODataCenter.GetTemplateVO(monthCardTemp.rechargeId) != null)
                monthCardList.Add(monthCardTemp);
        }
        DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
    }

    public static void UpdateMonthCardInfo(GC_Update_MonthCard_Info_Msg info)
    {
        // The old card is removed first; if the new one lacks a status template it is not added
        // back, so the card disappears from the list.
        foreach (MonthCardInfo item in monthCardList)
        {
            if (item.rechargeId == info.monthCardList.rechargeId)
            {
                monthCardList.Remove(item);
                break;
            }
        }

        if (ChargeStatusTemplateVODataCenter.GetTemplateVO(info.monthCardList.rechargeId) != null)
            monthCardList.Add(info.monthCardList);

        NotificationManager.GetInstance().NotifySignIn();
        DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
    }

    public static List<MonthCardInfo> GetMonthCardInfo()
    {
        return monthCardList;
    }

    public static void RemoveAllDatas()
    {
        hasGetDailyVipGifBag = false;
        canPlayFirstRechargeReward = false;
        firstRechargeInfo = null;
        if (chargeFirstDouble != null)
        {
            chargeFirstDouble.Clear();
        }
        if (monthCardList != null)
        {
            monthCardList.Clear();
        }

        //移除月卡的回调
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MONTH_CARD_DATA);
    }

    /// <summary>
    /// 获取当前首充状态
    /// </summary>
    /// <returns></returns>
    public static int GetFirstChargeStatus()
    {
        // 0 means no first-recharge message has arrived yet; other values are the server's
        // chargeFirst status.
        if (firstRechargeInfo == null)
        {
            return 0;
        }
        return firstRechargeInfo.chargeFirst;
    }

    /// <summary>
    /// 获得当前平台的充值列表
    /// </summary>
    /// <returns></returns>
    public static List<ChargeTemplateVO> GetChargeStatusTempData()
    {
        List<ChargeTemplateVO> list = new List<ChargeTemplateVO>();
        foreach (ChargeTemplateVO chargeStatus in ChargeTemplateVODataCenter.instance.array)
        {
            // Keeps charge templates for the running app id that also have a status template, in
            // the template array's order.
            if (chargeStatus.platform == DownloadManager.AppId)
            {
                if (ChargeStatusTemplateVODataCenter.GetTemplateVO(chargeStatus.statusID) != null)
                    list.Add(chargeStatus);
            }
        }
        return list;
    }

    public static void OnDailyGiftStatusUpdate(int status)
    {
        // Only status 1 counts as received; the recharge panel is refreshed only if GetPanelSimply
        // finds it.
        hasGetDailyVipGifBag = (status == 1);

        UIRechargePanel panel = UIPanelManagerLocal.instance.GetPanelSimply("City/RechargePanel") as UIRechargePanel;
        if (panel != null)
        {
            panel.OnDailyGiftStatusUpdate();
        }
    }
}
