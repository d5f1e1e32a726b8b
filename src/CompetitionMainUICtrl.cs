/*
 * Keeps a competition entry widget on the main UI up to date. Start asks whether the function is
 * open, then schedules four daily ServerTimer checks that all call CheckFunctionOpen, each one
 * minute after a configured offset from server midnight. It also subscribes to the meet-condition
 * data. When the condition is met, the widget queries contest info and status and subscribes
 * OnCheckDateReceive, which picks the notice text and scales the widget in or out; clicking opens
 * the competition panel at goingtab.
 */
using System;
using UnityEngine;

public class CompetitionMainUICtrl : MonoBehaviour
{
    public UILabel noticeLabel;
    /// <summary>
    /// Next due time of each scheduled check, used only to register the timers.
    /// </summary>
    private DateTime checkTimeOnSignUp;
    private DateTime checkTimeOnSignOver;
    private DateTime checkTimeOnBattleBegin;
    private DateTime checkTimeOnBattleEnd;
    /// <summary>
    /// Tab passed to the competition panel; every assignment in this class sets 0.
    /// </summary>
    private int goingtab = 0;
    /// <summary>
    /// Duration of the scale tween used by Show and Hide.
    /// </summary>
    public float flyTime;

    #region 按钮
    
    void OnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", goingtab);
    }
    #endregion

    #region 初始化
    
    void Start()
    {
        // Passing 0 gets past the remaining-time guard, so the open check runs immediately.
        CheckFunctionOpen(0);

        CompetitionConstantsTemplateVO tmpVo = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true);
        
        // All four moments are built from the server's date at midnight plus a configured
        // millisecond offset, turned into whole minutes by integer division.
        DateTime time = SystemDataCenter.GetServerDateTime();

        //报名开始时间
        checkTimeOnSignUp = new DateTime(time.Year, time.Month, time.Day)
                                                .AddMinutes(tmpVo.signupStart / 1000 / 60 + 1);

        // If today's moment has already passed, it moves to tomorrow. Example: signupStart
        // 36000000 ms gives 600 + 1 = 601 minutes, that is 10:01; at 11:00 server time the check
        // is set for 10:01 the next day.
        if (time > checkTimeOnSignUp)
        {
            checkTimeOnSignUp = checkTimeOnSignUp.AddDays(1);
        }

        // Each check has its own key and repeats with an interval of 24 * 60 * 60.
        ServerTimer.AddExecuteTimeList("checkTimeOnSignUp", CheckFunctionOpen, checkTimeOnSignUp, 24 * 60 * 60, false);

        //报名结束时间
        checkTimeOnSignOver = new DateTime(time.Year, time.Month, time.Day)
                                                .AddMinutes(tmpVo.signupEnd / 1000 / 60 + 1);
        if (time > checkTimeOnSignOver)
        {
            checkTimeOnSignOver = checkTimeOnSignOver.AddDays(1);
        }

        ServerTimer.AddExecuteTimeList("checkTimeOnSignOver", CheckFunctionOpen, checkTimeOnSignOver, 24 * 60 * 60, false);
        //海选开始时间
        checkTimeOnBattleBegin = new DateTime(time.Year, time.Month, time.Day)
                                                .AddMinutes(tmpVo.auditionStart / 1000 / 60 + 1);
        if (time > checkTimeOnBattleBegin)
        {
            checkTimeOnBattleBegin = checkTimeOnBattleBegin.AddDays(1);
        }
        ServerTimer.AddExecuteTimeList("checkTimeOnBattleBegin", CheckFunctionOpen, checkTimeOnBattleBegin, 24 * 60 * 60, false);
        //海选结束时间
        checkTimeOnBattleEnd = new DateTime(time.Year, time.Month, time.Day)
                                                 .AddMinutes((tmpVo.auditionStart + 11 * tmpVo.roundTime) / 1000 / 60 + 1);
        // The end moment is auditionStart plus 11 round times. Example: auditionStart 72000000 and
        // roundTime 600000 give 78600000 ms, 1310 + 1 = 1311 minutes, that is 21:51.
        if (time > checkTimeOnBattleEnd)
        {
            checkTimeOnBattleEnd = checkTimeOnBattleEnd.AddDays(1);
        }

        ServerTimer.AddExecuteTimeList("checkTimeOnBattleEnd", CheckFunctionOpen, checkTimeOnBattleEnd, 24 * 60 * 60, false);

        // Everything after this depends on the meet-condition answer.
        DynamicDataCenter.RequestData(EmDataType.Competition_MeetCondition, OnConditionStateReceive, true);

    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, OnCheckDateReceive);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnCheckDateReceive);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MeetCondition, OnConditionStateReceive);
    }

    void CheckState()
    {
        ContestCGMessage.CG_Get_MainContestInfo(true);
        ContestCGMessage.CG_Get_ContestStatus(true);
    }

    void OnConditionStateReceive(params object[] para)
    {
        bool isMeetCondition = CompetitionDataCenter.isMeetCondition;

        // When the condition is not met nothing is subscribed and the widget keeps its current
        // scale.
        if (isMeetCondition)
        {
            CheckState();

            DynamicDataCenter.RequestData(EmDataType.Competition_Status, OnCheckDateReceive, true);
            DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnCheckDateReceive, false);
        }
    }

    void OnCheckDateReceive(params object[] para)
    {
        bool isShow = false;
        string notice = string.Empty;

        // Without mainMsg the notice is hidden.
        if (CompetitionDataCenter.mainMsg != null)
        {

            // The sign-up prompt takes priority. The fighting notice shows only when the player is
            // already signed up or sign-up is not running.
            if ((CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP) && !(CompetitionDataCenter.HasSignUp))
            {
                notice = StormLocalization.Get("Compeition_IWantSignUp");
                isShow = true;
                goingtab = 0;
            }
            else if (CompetitionDataCenter.GetFightstate() > 0)
            {
                notice = StormLocalization.Get("Compeition_isFighting");
                isShow = true;
                goingtab = 0;
            }
        }

        noticeLabel.gameObject.SetActive(isShow);
        if (isShow)
        {
            Show();
        }
        else
        {
            Hide();
        }

        noticeLabel.text = notice;
    }

    public void Hide()
    {
        TweenScale.Begin(gameObject, flyTime, Vector3.zero);
    }

    public void Show()
    {
        TweenScale.Begin(gameObject, flyTime, Vector3.one);
    }


    /// <summary>
    /// The time argument is what ServerTimer has left before a check is due (0 when due; Start and
    /// OnApplicationPause pass 0). Returns early if the function is switched off by GM or not yet
    /// unlocked for the role.
    /// </summary>
    public void CheckFunctionOpen(double time)
    {
        if (time > 0)
        {
            return;
        }
        if(FunctionOpenMgr.CheckFunctionOffByGM((int)OpenFuncEnum.COMPETITION))
        {
            return;
        }
        if (!RoleDataCenter.IsFunctionOpened((int)OpenFuncEnum.COMPETITION))
        {
            return;
        }
        // Reached only when the timer is due, the function is not switched off and the role has
        // unlocked it.
        ContestCGMessage.CG_Get_ContestOpen(true);

    }


    /// <summary>
    /// Runs the same open check whenever Unity sends the pause message.
    /// </summary>
    void OnApplicationPause()
    {
        CheckFunctionOpen(0);
    }
    #endregion
}
