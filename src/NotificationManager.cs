/*
 * Singleton that schedules and cancels local notifications by calling static methods of an Android
 * Java class. Each scheduling method chooses templates from notificationTemplateVODataCenter,
 * either by id or by checkinnum, and usually cancels the earlier ones with the same ids first. It
 * then passes the id, localized title and content, type, round and a delay in milliseconds. The
 * checkinnum values form groups: 0 for plain templates, 1 to 1000 for sign-in, 100 for month cards
 * and above 1000 for month card and growth fund prompts. When EableNotification is false, nothing
 * is scheduled or cancelled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NotificationManager
{
    /// <summary>
    /// Of these constants, only NotificationTypeStrength is read, in SetAutoNotify. Notify compares
    /// type with the literal 1, which has the same value.
    /// </summary>
    public const int NotificationTypeStrength = 1;// 1：体力
    public const int NotificationTypeEveryDay = 2;// 2：每日
    public const int NotificationTypeSignIn = 4; // 4：签到
	
    private static NotificationManager _notificationManager;
    private bool eableNotification = true;
    /// <summary>
    /// 86,400,000, one day in milliseconds, the unit of every delay passed to SetNotification.
    /// </summary>
    private long OneDayTime = 24 * 60 * 60 * 1000;

    public bool EableNotification
    {
        get
        {
            return eableNotification;
        }
        set
        {
            eableNotification = value;
        }
    }

    /// <summary>
    /// The instance is created on the first call with no locking, and the same instance is returned
    /// afterwards.
    /// </summary>
    public static NotificationManager GetInstance()
    {
        if (_notificationManager == null)
        {
            _notificationManager = new NotificationManager();
        }
        return _notificationManager;
    }

    /// <summary>
    /// time is a delay in milliseconds from now. The start and end hours of the quiet window come
    /// from constant template 1. For example, with a start of 22 and an end of 8, a target at 23:00
    /// moves to the next day and is re-timed to the end hour. A target at 03:00 is re-timed to the
    /// end hour on the same day, and one at 15:00 is left unchanged.
    /// </summary>
    private long AvoidNightTime(long time)
    {
        System.DateTime nowTime = System.DateTime.Now;
        System.DateTime showTime = nowTime.AddMilliseconds(time);
        if (showTime.Hour >= constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidbegintime)
        {
            showTime = showTime.AddDays(1);
            showTime = MUtils.ChangeTime(showTime, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
        }
        else if (showTime.Hour < constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime)
        {
            showTime = MUtils.ChangeTime(showTime, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
        }
        // DateTime ticks are 100 ns, so dividing by 10,000 turns the difference back into
        // milliseconds.
        long result = (showTime.Ticks - nowTime.Ticks) / 10000;
        return result;
        
    }

    public void SetAutoNotify()
    {
        if (EableNotification == false)
            return;

        // Schedules every template except the strength type and the check-in templates, each with
        // its own parameter as the delay.
        foreach (notificationTemplateVO notifyVO in notificationTemplateVODataCenter.instance.array)
        {
            if (notifyVO.type == NotificationTypeStrength) continue;
            if (notifyVO.checkinnum > 0) continue;
            Notify(notifyVO);
        }

    }

    public void NoitfyStrength(long time)
    {
		if (EableNotification == false)
            return;

        notificationTemplateVO strengthNotification = notificationTemplateVODataCenter.GetTemplateVO(1, true);
        if (strengthNotification == null)
            return;

        Notify(strengthNotification, time);
    }

    public void NotifyFreeRecruit(long time)
    {
        // The cancel runs first, so a time of zero or less just removes any pending free-recruit
        // notification.
        CancelNotify(17);

        notificationTemplateVO strengthNotification = notificationTemplateVODataCenter.GetTemplateVO(17, true);
        if (strengthNotification == null)
            return;

        if (time > 0)
            Notify(strengthNotification, time);
    }

    public void NotifyFreeTreasure()
    {
        CancelNotify(18);

        List<LotteryInfo> lotteryInfo = TreasureDataCenter.GetTreasureServerData().lotteryList;
        long targetTime = 0;

        // Keeps the smaller freeCdTime, but while the kept value is zero or negative the next
        // entry replaces it outright. For example, 300 then 100 gives 100, while 0 then 500 gives
        // 500. An empty list leaves 0, so nothing is scheduled.
        foreach (LotteryInfo li in lotteryInfo)
        {
            if (targetTime <= 0)
            {
                targetTime = li.freeCdTime;
            }
            else if (targetTime > li.freeCdTime)
            {
                targetTime = li.freeCdTime;
            }
        }

        notificationTemplateVO freeTreasureNotification = notificationTemplateVODataCenter.GetTemplateVO(18, true);
        if (freeTreasureNotification == null)
            return;

        if (targetTime > 0)
            Notify(freeTreasureNotification, targetTime);
    }

    public void NotifyBack()
    {
        int curWave = RoleDataCenter.roleInfoData.roleWarBean.maxWave;

        // Players with maxWave of 301 or more get no return notifications, and this method does
        // not cancel earlier ones.
        if (curWave >= 301)
        {
            return;
        }

        if (notificationTemplateVODataCenter.instance == null)
			return;
		
		notificationTemplateVO backNotification = notificationTemplateVODataCenter.GetTemplateVO(6, true);
		notificationTemplateVO backNotifications = notificationTemplateVODataCenter.GetTemplateVO(7, true);
        if (backNotification != null)
        {
            // Templates 6 and 7 each use their own parameter as the delay, and both are scheduled
            // when present.
            Notify(backNotification, backNotification.parameter);
        }
        if (backNotifications != null)
        {
            Notify(backNotifications, backNotifications.parameter);
        }
            
	}

    public void NotifySignIn()
    {
        List<SignInInfo> signInList = SignInLogic.signInDataList;

        if(signInList == null)
        {
            Debug.LogError("signIn list is null");
            return;
        }

        List<notificationTemplateVO> notifyList;
        List<notificationTemplateVO> allCheckInNotifyTmpl = new List<notificationTemplateVO>();

        // Every sign-in template (checkinnum 1 to 1000) is gathered and cancelled up front, so the
        // steps below only schedule.
        foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array)
        {
            if ((notifyTmpl.checkinnum > 0)&&(notifyTmpl.checkinnum <= 1000))  // 7天签到
            {
                allCheckInNotifyTmpl.Add(notifyTmpl);
                CancelNotify(notifyTmpl.Id);
            }
        }

        // Entries are read in list order. The first entry whose type is not 1 ends this loop, and
        // the method moves on to the month-card step.
        foreach(SignInInfo sii in signInList)
       {
            if (sii.type != 1)
                break;
            // An entry with status 0 schedules the templates for its current progress. The method
            // stops only if such templates exist; otherwise the next entry is tried.
            if (sii.status == 0)
            {
                notifyList = GetNotificationTmplByCheckIn(sii.progress, allCheckInNotifyTmpl);
                foreach (notificationTemplateVO tmpl in notifyList)
                {
                    if (tmpl != null)
                        Notify(tmpl, tmpl.parameter);
                }
                if (notifyList.Count > 0)
                    return;
            }
            else if(sii.status == 1)
            {
                // Status 1 looks ahead to the templates for progress + 1.
                notifyList = GetNotificationTmplByCheckIn(sii.progress + 1, allCheckInNotifyTmpl);
                foreach (notificationTemplateVO tmpl in notifyList)
                {
                    if (tmpl != null)
                    {
                        // parameter / 3600 is compared with the server hour. For example, with
                        // parameter 72000 (giving 20), at 15:00 the delay becomes 72000 +
                        // OneDayTime; at 21:00 it stays at 72000.
                        if (SystemDataCenter.GetServerDateTime().Hour < (tmpl.parameter / 3600))
                        {
                            Notify(tmpl, tmpl.parameter + OneDayTime);
                        }
                        else
                        {
                            Notify(tmpl, tmpl.parameter);
                        }
                    }                        
                }
                if (notifyList.Count > 0)
                    return;
            }
        }

        // month sign
        List<MonthCardInfo> monthCardList = ChargeDataCenter.GetMonthCardInfo();
        MonthCardInfo biggestDayLeftCard = null;
        // Picks the card with non-zero status and the most leftDays; when two cards tie, the first
        // one is kept.
        foreach(MonthCardInfo mci in monthCardList)
        {
            if (mci.status != 0)
            {
                if (biggestDayLeftCard == null)
                    biggestDayLeftCard = mci;
                else
                {
                    if (mci.leftDays > biggestDayLeftCard.leftDays)
                        biggestDayLeftCard = mci;
                }
            }
        }
        if (biggestDayLeftCard != null)
        {
            notifyList = GetNotificationTmplByCheckIn(100, allCheckInNotifyTmpl);
            foreach (notificationTemplateVO tmpl in notifyList)
            {
                if (tmpl != null)
                {
					// Caps the number of days at 2; for example, 5 days left gives 2 and 1 day
					// left gives 1.
					int createDay = biggestDayLeftCard.leftDays > 2 ? 2 : biggestDayLeftCard.leftDays;
                    if (biggestDayLeftCard.status == 2)
                    {
                        // Status 2 schedules the reminder for one and two days ahead (i + 1), then
                        // returns after the first non-null template.
                        for (int i = 0; i < createDay; i++)
                        {
                            Notify(tmpl, tmpl.parameter + OneDayTime * (i+1));
                        }
                        return;
                    }
                    else if (biggestDayLeftCard.status == 1)//创建最近三天的通知
                    {
                        // Status 1 also includes today (i starts at 0), so createDay 2 gives three
                        // notifications.
                        for (int i = 0; i < createDay + 1; i++)
                        {
                            Notify(tmpl, tmpl.parameter + OneDayTime * i);
                        }
                    }
                }
            }
            if (notifyList.Count > 0)
                return;
        }

        // Reached only if no earlier step found templates to schedule, and falls back to the
        // checkinnum 1000 templates.
        notifyList = GetNotificationTmplByCheckIn(1000, allCheckInNotifyTmpl);
        foreach (notificationTemplateVO tmpl in notifyList)
        {
            if (tmpl != null)
                Notify(tmpl, tmpl.parameter);
        }
    }

    /// <summary>
    /// Cancels all templates above 1000, then schedules the first group that applies. That is 1001
    /// when a card with status 0 has rechargeId 1 or 15, 1002 when GrowthFundDataCenter.IsActive is
    /// below 1, and otherwise 1003. A step that finds no templates falls through to the next one.
    /// </summary>
    public void NotifyMonthCardAndGrowthFund()
    {
        List<MonthCardInfo> monthCardList = ChargeDataCenter.GetMonthCardInfo();

        if (monthCardList == null)
        {
            Debug.LogError("monthCardList is null");
            return;
        }

        List<notificationTemplateVO> notifyList;
        List<notificationTemplateVO> allCheckInNotifyTmpl = new List<notificationTemplateVO>();

        foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array)
        {
            if (notifyTmpl.checkinnum > 1000)
            {
                allCheckInNotifyTmpl.Add(notifyTmpl);
                CancelNotify(notifyTmpl.Id);
            }
        }

        foreach (MonthCardInfo mci in monthCardList)
        {
            if (mci.status == 0)
            {
				if (mci.rechargeId == 1 || mci.rechargeId == 15)
                {
                    notifyList = GetNotificationTmplByCheckIn(1001, allCheckInNotifyTmpl);
                    foreach (notificationTemplateVO tmpl in notifyList)
                    {
                        Notify(tmpl, tmpl.parameter);
                    }
                    if (notifyList.Count > 0)
                        return;
                }
            }
        }

        if (GrowthFundDataCenter.IsActive < 1)
        {
            notifyList = GetNotificationTmplByCheckIn(1002, allCheckInNotifyTmpl);
            foreach (notificationTemplateVO tmpl in notifyList)
            {
                Notify(tmpl, tmpl.parameter);
            }
            if (notifyList.Count > 0)
                return;
        }

        notifyList = GetNotificationTmplByCheckIn(1003, allCheckInNotifyTmpl);
        foreach (notificationTemplateVO tmpl in notifyList)
        {
            Notify(tmpl, tmpl.parameter);
        }
        if (notifyList.Count > 0)
            return;
    }

    /// <summary>
    /// Keeps every template whose checkinnum exactly equals checkInId, in their original order. If
    /// none match, it returns an empty list.
    /// </summary>
    private List<notificationTemplateVO> GetNotificationTmplByCheckIn(int checkInId, List<notificationTemplateVO> tmplList)
    {
        List<notificationTemplateVO> result = new List<notificationTemplateVO>();
        foreach (notificationTemplateVO tmpl in tmplList)
        {
            if (checkInId == tmpl.checkinnum)
            {
                result.Add(tmpl);
            }
        }
        return result;
    }

    /// <summary>
    /// Cancels ids 6 and 7, the two templates scheduled by NotifyBack.
    /// </summary>
    public void CancelNotifyBack()
    {
        CancelNotify(6);
        CancelNotify(7);
    }

    /// <summary>
    /// 设置推送通知
    /// </summary>
    /// <param name="notifyTmpl"></param>
    /// <param name="time"></param>
    private void Notify(notificationTemplateVO notifyTmpl, long time)
    {
        if (EableNotification == false) return;

        if (notifyTmpl.type == 1)
        {
            // Only type-1 templates are moved out of the quiet window.
            time = AvoidNightTime(time);
        }

        // The arguments are passed by position and must match the Java SetNotification signature:
        // id, title, content, type, round and the delay as a long.
        CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type,notifyTmpl.round, time);
    }

    /// <summary>
    /// This overload uses the template's parameter as the delay and skips AvoidNightTime, even for
    /// type 1.
    /// </summary>
    private void Notify(notificationTemplateVO notifyTmpl)
    {
        if (EableNotification == false)
            return;

        CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type, notifyTmpl.round, notifyTmpl.parameter);
    }

    /// <summary>
    /// 取消推送通知
    /// 玩家本次使用到app内即取消之前设置的体力推送
    /// </summary>
    public void CancelNotify(int id)
    {
        if (notificationTemplateVODataCenter.instance == null)
            return;
        // The template is looked up only to supply the title, content and type that the Java
        // cancel call takes. Unknown ids are ignored.
        notificationTemplateVO notifyTmpl = notificationTemplateVODataCenter.GetTemplateVO(id, true);

        if (notifyTmpl == null)
            return;

        // The method name string must match the Java method's spelling exactly.
        CallMethod("CancelNotifycation", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type);
    }

    public void CancelAllNotify()
    {
        if (notificationTemplateVODataCenter.instance == null)
            return;

        // Sends a cancel for every template, whether or not it was ever scheduled.
        foreach (notificationTemplateVO notifyTmpl in notificationTemplateVODataCenter.instance.array)
        {

            CallMethod("CancelNotifycation", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type);
        }
    }

    // 调用方法
    private void CallMethod(string funcname, params object[] args)
    {
        // Because this check is also hit by the cancel paths, cancel requests are dropped while
        // EableNotification is false.
        if (EableNotification == false)
            return;
        // Each call creates a new AndroidJavaClass for the named class and calls the static method
        // by name with the boxed arguments.
        AndroidJavaClass jc = new AndroidJavaClass("com.dratavo.fblx.NotificationUtil");
        jc.CallStatic(funcname, args);
    }

}
