/*
 * Holds the client-side state of the arena competition, filled by server messages: sign-up info,
 * the current contest status and round, yesterday's results, today's knockout bracket, betting
 * totals, buff selection and the player's own schedule. Each receive method stores its message or
 * a list from it, then calls DynamicDataCenter.ReceiveData with a matching data type so panels
 * refresh from the stored data. ReceiveStatusData also schedules the next status request from the
 * server countdown, and the reply returns through ReceiveStatusData, forming a polling loop.
 * RemoveAllData drops the registered callbacks and, when forced, the stored data.
 */
using System.Collections.Generic;
public static class CompetitionDataCenter
{
    #region 竞技场
    public static bool isMeetCondition = false; //是否满足比赛条件
    public static bool isInPvpRecordShow = false; //是否查看pvp回放
    //报名阶段
    public static int signupIndex = 0; //SignUpPanle会用到 0默认 1报名清空 2战斗力不足
    public static GC_Get_MainContestInfo_Msg mainMsg = null;
    //海选赛阶段
    public static GC_Get_ContestStatus_Msg contestStatus;
    /// <summary>
    /// Status of the previous status message, compared with each new one to detect a change.
    /// </summary>
    public static EmCompetitionStatus prestate = EmCompetitionStatus.NONE;
    //淘汰赛阶段
    static List<ContestRoleInfo> top3Yesterday = new List<ContestRoleInfo>();
    static List<ContestBattleInfo> historyKnockoutResoult = new List<ContestBattleInfo>();
    public static GC_Get_SelfContest_Msg myhistroyEliminateInfo;
    public static GC_Get_SelfScheduleInfo_Msg myCurBattleInfo;
    /// <summary>
    /// Set when the player clicks the competition entry; the next main info message consumes it to
    /// open the panel.
    /// </summary>
    public static bool isOpenningPanel;

    #region 比赛战报关联
    public static int reviewbackTab;
    public static bool reviewpageIsShowTop8 = true;
    #endregion

    #region 主面板

    /// <summary>
    /// Three localization keys for audition result descriptions, indexed 0 to 2.
    /// </summary>
    public static string[] auditionReslutLocalization = { "Competition_Audition_ResultDes1", "Competition_Audition_ResultDes2", "Competition_Audition_ResultDes3" };

    /// <summary>
    /// 是否报名
    /// </summary>
    public static bool HasSignUp
    {
        get
        {
            // Null until the first main info message arrives, so the player counts as not signed
            // up until then.
            if (mainMsg != null)
            {
                return mainMsg.hadsignup == 1;
            }
            return false;
        }
    }

    /// <summary>
    /// 比赛状态
    /// </summary>
    public static EmCompetitionStatus Status
    {
        get
        {
            if (contestStatus != null)
            {
                // The raw server status is cast to the enum; the result is NONE until a status
                // message has arrived.
                return (EmCompetitionStatus)contestStatus.status;
            }
            return EmCompetitionStatus.NONE;
        }
    }

    /// <summary>
    /// 第几轮
    /// </summary>
    public static int RoundNum
    {
        get
        {
            if (contestStatus != null)
            {
                return contestStatus.round;
            }
            return 0;
        }
    }

    /// <summary>
    /// 比赛信息
    /// </summary>
    public static void SetMainCompetitionInfo(GC_Get_MainContestInfo_Msg msg)
    {
        mainMsg = msg;
        // Cleared before opening, so a later main info message does not open the panel again.
        if (isOpenningPanel)  //点击比赛入口，界面还未打开
        {
            isOpenningPanel = false;
            // Status comes from contestStatus, so if no status message has arrived yet it is NONE
            // and the panel opens without the extra argument 1.
            if (HasSignUp && Status != EmCompetitionStatus.NONE
                && Status != EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF
                && Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
            {
                UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", 1); //打开倒计时
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel");
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState);
    }

    /// <summary>
    /// Searches today's knockout bracket for a role whose roleKey equals the local player's; with
    /// no knockout data, CurKnockoutResoult is an empty list and the result is false.
    /// </summary>
    public static bool AmIInTop8()//是否在八强里面
    {
        bool nisIn = false;
        if (CurKnockoutResoult != null)
        {
            for (int i = 0; i < CurKnockoutResoult.Count; i++)
            {
                for (int j = 0; j < CurKnockoutResoult[i].contestRoleList.Count; j++)
                {
                    if (CurKnockoutResoult[i].contestRoleList[j].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
                    {
                        nisIn = true;
                        // This break only leaves the role loop; the check below ends the outer
                        // loop.
                        break;
                    }
                }
                if (nisIn)
                {
                    break;
                }
            }
        }
        TDDebug.LogCompetition(" 我在八强 " + nisIn + " " + CurKnockoutResoult.Count, DebugLevel.Info);
        return nisIn;
    }

    /// <summary>
    /// 报名结果-成功后关闭报名面板
    /// </summary>
    public static void ReceiveSignUpState(GC_ContestSignup_Msg msg)
    {
        // Acts only on feedback 1000; other codes leave state untouched. mainMsg must already be
        // set, because hadsignup is written on it directly so HasSignUp turns true without waiting
        // for a new main info message.
        if (msg.feedback == 1000)
        {
            mainMsg.hadsignup = 1; //报名成功了
            DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState);
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_signup_success"), true, "ffffff");
            UIPanelManagerLocal.instance.ClosePanel("Competition/CompetitionSignUpPanel", false);
        }
    }

    static float receiveCountDownMsgTime = 0;//接收到的时间戳（强制刷新客户端的时间戳）
    static long serverCountDownTime = 0;//增加倒计时的时候计算一个误差时间3s，防止到0了客户端还没有收到下一个状态消息

    /// <summary>
    /// The timestamp is taken first so GetCountDownTime measures elapsed time from the moment this
    /// message arrived.
    /// </summary>
    public static void ReceiveStatusData(GC_Get_ContestStatus_Msg msg)
    {
        receiveCountDownMsgTime = UnityEngine.Time.realtimeSinceStartup;
        contestStatus = msg;
        // prestate still holds the previous message's status here; it is updated only at the end
        // of the method.
        if (Status != prestate)
        {
            OnStateChange(Status);
        }
        // e.g. a countdown of 60000 ms schedules the next status request at 63000 ms.
        serverCountDownTime = msg.countdown + 3000;//减去一个时间戳就精准了
        UnityEngine.Debug.Log("收到的服务器发过来的倒计时是" + msg.countdown + " " + Status.ToString());
        if (msg.countdown > 0)
        {
            TimerSchedule.GetInstance().AddSchedule("CompetitcionCheckState", () =>
            {
                CompetitcionCheckState();
            }, serverCountDownTime);
        }
        else //客户端收到的0的时候会报错
        {
            // Zero or negative countdowns still get a status request, after a fixed 3000 ms;
            // serverCountDownTime above is still countdown + 3000.
            UnityEngine.Debug.LogError("收到的服务器发过来的倒计时是负数 " + Status.ToString());
            TimerSchedule.GetInstance().AddSchedule("CompetitcionCheckState", () =>
            {
                CompetitcionCheckState();
            }, 3000);
        }
        DynamicDataCenter.ReceiveData(EmDataType.Competition_Status);
        // Recorded after the change check and the notification, so the next message compares
        // against this one.
        prestate = Status;
    }

    private static void OnStateChange(EmCompetitionStatus curStatus)
    {
    }

    /// <summary>
    /// 比赛状态时间轴上的分阶段,0无1海选2淘汰
    /// </summary>
    public static int GetFightstate()
    {
        // Maps status to a phase. Sign-up end and the four audition statuses give 1, the three
        // eliminate statuses give 2, and anything else, such as NONE, gives 0.
        int nstate = 0;
        if (Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END ||
       Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE ||
       Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE ||
       Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ALLBATTLE_END ||
       Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_END)
        {
            nstate = 1;
        }
        else if (Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE ||
           Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE ||
           Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END)
        {
            nstate = 2;
        }
        return nstate;
    }

    /// <summary>
    /// Builds the label for the live phase. Phase 0 gives the "none" text. In the audition phase,
    /// the round is shown only while a battle is starting or ending; e.g. round 2 formats
    /// Competition_state_roundx with 2. In the knockout phase, a key is picked by RoundNum 1 to 4:
    /// rounds 3 and 4 share the finals key, and any other round gives an empty string.
    /// </summary>
    public static string GetCurFightstateDes()
    {
        string _curFightstateDes = string.Empty;
        int fightstate = GetFightstate();
        if (fightstate == 0)
        {
            _curFightstateDes = StormLocalization.Get("CommonLabel_none");
        }
        else if (fightstate == 1)
        {
            if (Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE
                || Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE)
            {
                _curFightstateDes = StormLocalization.Get("Competition_state_audition");
                _curFightstateDes += string.Format(StormLocalization.Get("Competition_state_roundx"), RoundNum);
            }
            else
            {
                _curFightstateDes = StormLocalization.Get("Competition_state_audition_End");
            }

        }
        else
        {
            if (RoundNum == 1)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_four");
            }
            else if (RoundNum == 2)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_half");
            }
            else if (RoundNum == 3)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_finals");
            }
            else if (RoundNum == 4)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_finals");
            }
        }
        return _curFightstateDes;
    }

    /// <summary>
    /// 阶段，轮
    /// </summary>
    public static string GetFightStateDes(int pstate, int proundNum)
    {
        // Gives the same labels as GetCurFightstateDes, but for a given phase and round instead of
        // the live status. Phase 0 gives an empty string and phase 1 gives the audition text with
        // the round. Any other phase gives a knockout key for rounds 1 to 3, and otherwise an
        // empty string.
        string _curFightstateDes = string.Empty;
        if (pstate == 0)
        {
            if (Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
            {
                _curFightstateDes = string.Empty;
            }
            else
            {
                _curFightstateDes = string.Empty;
            }
        }
        else if (pstate == 1)
        {
            _curFightstateDes = StormLocalization.Get("Competition_state_audition");
            _curFightstateDes += string.Format(StormLocalization.Get("Competition_state_roundx"), proundNum);
        }
        else
        {
            if (proundNum == 1)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_four");
            }
            else if (proundNum == 2)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_half");
            }
            else if (proundNum == 3)
            {
                _curFightstateDes = StormLocalization.Get("Competition_knockoutBattle_finals");
            }
        }
        return _curFightstateDes;
    }


    #endregion

    #region 昨日前三
    /// <summary>
    /// Returns the stored list itself; a later SetHistroyEliminateInfoList swaps in another list,
    /// which callers see only by reading the property again.
    /// </summary>
    public static List<ContestBattleInfo> HistoryKnockoutResoult
    {

        get { return historyKnockoutResoult; }
    }

    public static List<ContestRoleInfo> Top3Yesterday
    {
        get { return top3Yesterday; }
    }
    public static void SetTop3RoleInfo(GC_Get_HistroyHigh_Msg msg)
    {
        // Replaces the list reference with the message's own list, so a forced RemoveAllData later
        // clears that message's list in place.
        top3Yesterday = msg.roleInfo;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_YesterdayTop3);
    }

    public static void SetHistroyEliminateInfoList(GC_Get_LastContest_Msg histroyEliminateInfo)
    {
        historyKnockoutResoult = histroyEliminateInfo.histroyEliminateInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_HistoryKnockout);
    }
    public static void SetMyYestordayData(GC_Get_SelfContest_Msg msg)
    {
        myhistroyEliminateInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MyHistory);
    }
    #endregion

    #region 今日淘汰赛对阵
    static int curShowbattleInfoIndex = 0;

    public static int CurShowbattleInfoIndex
    {
        get { return curShowbattleInfoIndex; }
        // Clamps into the current battle list: with 4 battles, -2 becomes 0 and 7 becomes 3. Needs
        // myCurBattleInfo to be set; with an empty list, any non-negative value ends up as -1.
        set
        {
            if (value < 0)
            {
                curShowbattleInfoIndex = 0;
            }
            else if (value < myCurBattleInfo.battleInfoList.Count)
            {
                curShowbattleInfoIndex = value;
            }
            else
            {
                curShowbattleInfoIndex = myCurBattleInfo.battleInfoList.Count - 1;
            }
        }
    }

    static GC_Get_Eliminate_Msg curKnockoutResoultData = null;
    /// <summary>
    /// With no data, a new empty list is returned on each read, so adding to it stores nothing.
    /// </summary>
    public static List<ContestBattleInfo> CurKnockoutResoult
    {
        get
        {
            if (curKnockoutResoultData == null)
            {
                return new List<ContestBattleInfo>();
            }
            else
            {
                return curKnockoutResoultData.histroyEliminateInfoList;
            }
        }
    }
    public static void ReceiveKnockoutResoult(GC_Get_Eliminate_Msg msg)
    {
        curKnockoutResoultData = msg;
        // Sorted once on receipt by ascending group, so readers get bracket order without sorting
        // again.
        curKnockoutResoultData.histroyEliminateInfoList.Sort(CompareKnockoutResultByGroup);
        DynamicDataCenter.ReceiveData(EmDataType.Competition_TodayKnockout);
    }

    /// <summary>
    /// Null entries sort before non-null ones; otherwise the order is ascending by group.
    /// </summary>
    public static int CompareKnockoutResultByGroup(ContestBattleInfo a, ContestBattleInfo b)
    {
        if (a == null)
            return -1;
        if (b == null)
            return 1;

        return a.group.CompareTo(b.group);
    }
    #endregion

    #region 比赛状态切换倒计时

    /// <summary>
    /// 距下一次客户端询问服务器比赛状态的时间倒计时
    /// </summary>
    public static long GetCountDownTime()
    {
        // Remaining time until the scheduled status request: e.g. 63000 ms stored and 10.5 s since
        // receipt gives 52500. It keeps falling below zero after that time passes, until the next
        // status message resets it.
        long itime = serverCountDownTime - (long)((UnityEngine.Time.realtimeSinceStartup - receiveCountDownMsgTime) * 1000);
        return itime;
    }

    static void CompetitcionCheckState()
    {
        // The reply is handled by ReceiveStatusData, which schedules this call again, so polling
        // repeats as long as replies arrive.
        ContestCGMessage.CG_Get_ContestStatus(true);
    }
    #endregion

    #region 竞猜
    static bool betRoleSuccess = false;
    public static bool BetRoleSuccess { get { return betRoleSuccess; } }
    public static int bettingCount = 0;//竞猜次数
    public static int type1_bettingCount = 0;//type1的总竞猜人数
    public static int type2_bettingCount = 0;
    public static List<ContestRoleInfo> betRoleInfoList = new List<ContestRoleInfo>();
    /// <summary>
    /// Only feedback 1000 is processed.
    /// </summary>
    public static void ReceiveBettingState(GC_Contest_Betting_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            // Raised around the two notifications and lowered right after, so BetRoleSuccess reads
            // true only during this dispatch, and later reads give false.
            betRoleSuccess = true;
            bettingCount = msg.bettingCount;
            DynamicDataCenter.ReceiveData(EmDataType.Competition_BetStatus);
            DynamicDataCenter.ReceiveData(EmDataType.Competition_BetRoleInfo);
            betRoleSuccess = false;
        }
    }

    /// <summary>
    /// Besides storing the role list, sums every role's bets per bet type; e.g. one role with 5
    /// type-1 bets and another with 3 type-1 and 2 type-2 bets gives 8 and 2. Bets of other types
    /// are not counted.
    /// </summary>
    public static void ReceiveBettingList(GC_Get_SignupRoleList_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            betRoleInfoList = msg.signupRoleInfo;
            bettingCount = msg.bettingCount;

            int type1count = 0;
            int type2count = 0;
            for (int i = 0; i < msg.signupRoleInfo.Count; i++)
            {
                for (int j = 0; j < msg.signupRoleInfo[i].betting.Count; j++)
                {
                    if (msg.signupRoleInfo[i].betting[j].bettype == 1)
                    {
                        type1count += msg.signupRoleInfo[i].betting[j].bettingCount;
                    }
                    else if (msg.signupRoleInfo[i].betting[j].bettype == 2)
                    {
                        type2count += msg.signupRoleInfo[i].betting[j].bettingCount;
                    }
                }
            }
            type1_bettingCount = type1count;
            type2_bettingCount = type2count;
            DynamicDataCenter.ReceiveData(EmDataType.Competition_BetRoleInfo);
        }
    }



    #endregion

    #region buff

    public static GC_Select_Buff_Msg buffDataMsg = null;
    public static void ReceiveBuffData(GC_Select_Buff_Msg gC_Select_Buff_Msg)
    {
        buffDataMsg = gC_Select_Buff_Msg;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_Buff);
    }
    #endregion

    #region 我的对战
    //我的对战，正式赛的数据
    public static void SetMyBattleInfoToday(GC_Get_SelfScheduleInfo_Msg msg)
    {
        myCurBattleInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MyBattleData);
    }
    /// <summary>
    /// Counts the player's battles, leaving out the last one when its winuid is 0; e.g. 3 battles
    /// whose last has winuid 0 gives 2. Needs myCurBattleInfo to be set.
    /// </summary>
    public static int GetSumOfRoundNum()
    {
        if (myCurBattleInfo.battleInfoList.Count > 0)
        {
            if (myCurBattleInfo.battleInfoList[myCurBattleInfo.battleInfoList.Count - 1].winuid == 0)
            {
                return myCurBattleInfo.battleInfoList.Count - 1;
            }
            else
            {
                return myCurBattleInfo.battleInfoList.Count;
            }
        }
        else
        {
            return 0;
        }
    }
    #endregion

    #region 方法

    /// <summary>
    /// Lists the heroes of the player's side in the latest battle, with 1-based positions. With two
    /// roles, it takes the entry whose roleKey matches the local player, and otherwise the other
    /// one. An empty list is returned when there is no schedule or no battle, and an error is
    /// logged for role counts other than 1 or 2.
    /// </summary>
    public static List<ArenaEmbattleInfo> GetMyCurArenaHeroOn()
    {
        List<ArenaEmbattleInfo> embattleInfo = new List<ArenaEmbattleInfo>();
        if (myCurBattleInfo != null)
        {
            if (myCurBattleInfo.battleInfoList.Count > 0)
            {
                ContestBattleInfo contestBattleInfo = myCurBattleInfo.battleInfoList[myCurBattleInfo.battleInfoList.Count - 1];
                if (contestBattleInfo.contestRoleList.Count == 1)
                {
                    //数据有问题
                    for (int i = 1; i < contestBattleInfo.contestRoleList[0].heroInfoList.Count; i++)
                    {
                        ArenaEmbattleInfo heroInfo = new ArenaEmbattleInfo();
                        heroInfo.heroKey = contestBattleInfo.contestRoleList[0].heroInfoList[i - 1].key;
                        heroInfo.index = i;
                        embattleInfo.Add(heroInfo);
                    }
                }
                else if (contestBattleInfo.contestRoleList.Count == 2)
                {
                    if (contestBattleInfo.contestRoleList[0].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
                    {
                        for (int i = 0; i < contestBattleInfo.contestRoleList[0].heroInfoList.Count; i++)
                        {
                            ArenaEmbattleInfo heroInfo = new ArenaEmbattleInfo();
                            heroInfo.heroKey = contestBattleInfo.contestRoleList[0].heroInfoList[i].key;
                            heroInfo.index = i + 1;
                            embattleInfo.Add(heroInfo);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < contestBattleInfo.contestRoleList[1].heroInfoList.Count; i++)
                        {
                            ArenaEmbattleInfo heroInfo = new ArenaEmbattleInfo();
                            heroInfo.heroKey = contestBattleInfo.contestRoleList[1].heroInfoList[i].key;
                            heroInfo.index = i + 1;
                            embattleInfo.Add(heroInfo);
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("服务器发送的对手列表数量不对= " + contestBattleInfo.contestRoleList.Count);
                }
            }
        }
        return embattleInfo;
    }

    /// <summary>
    /// Sums every hero's fightPower into a long; gives 0 for an empty hero list.
    /// </summary>
    public static long GetContestRoleInfoBattlePower(ContestRoleInfo info)
    {
        long power = 0;
        for (int i = 0; i < info.heroInfoList.Count; i++)
        {
            power += info.heroInfoList[i].fightPower;
        }
        return power;
    }
    /// <summary>
    /// Uses the strongest hero's heroId, or the fixed id 252102 when the role has no heroes.
    /// </summary>
    public static int GetContestRoleInfoModelID(ContestRoleInfo info)
    {
        ArenaHeroInfo heroInfo = GetContestArenaHeroInfo(info);
        if (heroInfo != null)
        {
            return heroInfo.heroId;
        }
        return 252102;
    }
    /// <summary>
    /// Keeps the first hero with the highest fightPower, since only a strictly greater value
    /// replaces it; returns null for an empty list.
    /// </summary>
    public static ArenaHeroInfo GetContestArenaHeroInfo(ContestRoleInfo info)
    {
        ArenaHeroInfo archerInfo = null;
        if (info.heroInfoList.Count > 0)
        {
            archerInfo = info.heroInfoList[0];
            for (int i = 0; i < info.heroInfoList.Count; i++)
            {
                if (info.heroInfoList[i].fightPower > archerInfo.fightPower)
                {
                    archerInfo = info.heroInfoList[i];
                }
            }
        }
        return archerInfo;
    }

    /// <summary>
    /// Null sorts first; otherwise the order is ascending fightPower, and equal power falls back to
    /// ascending key so equal-power heroes get a fixed order.
    /// </summary>
    public static int CompareArenaInfoByPower(ArenaHeroInfo x, ArenaHeroInfo y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (y == null)
            {
                return 1;
            }
            else
            {
                int retval = x.fightPower.CompareTo(y.fightPower);
                if (retval == 0)
                {
                    return x.key.CompareTo(y.key);
                }
                else
                {
                    return retval;
                }
            }
        }
    }
    #endregion

    #region 清数据

    /// <summary>
    /// True once a main info message has been stored; a forced RemoveAllData turns it false again.
    /// </summary>
    public static bool HasDataInfo()
    {
        return (mainMsg != null);
    }

    /// <summary>
    /// Without forceClear, only the callbacks for the listed data types are removed and the cached
    /// messages stay; with it, the stored messages, lists, countdown and flags are reset first.
    /// </summary>
    public static void RemoveAllData(bool forceClear=false)
    {
        if (forceClear == true)
        {
            mainMsg = null;
            top3Yesterday.Clear();
            historyKnockoutResoult.Clear();
            curKnockoutResoultData = null;
            receiveCountDownMsgTime = 0;
            serverCountDownTime = 0;
            prestate = EmCompetitionStatus.NONE;
            contestStatus = null;
            //竞猜
            betRoleInfoList.Clear();
            betRoleSuccess = false;
            myhistroyEliminateInfo = null;
            myCurBattleInfo = null;
            isOpenningPanel = false;
        }
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_SignState);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_Status);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_Round);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_YesterdayTop3);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_TodayKnockout);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_HistoryKnockout);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_MyHistory);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_MyBattleData);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_AuditionInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_BetRoleInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.Competition_BetStatus);
    }
    #endregion

    #region 消息
    /// <summary>
    /// Stores the message only; no DynamicDataCenter notification is sent.
    /// </summary>
    public static void ReceiveTopOneData(GC_TopOne_Info_Msg msg)
    {
        topOneMsg = msg;
    }
    public static GC_TopOne_Info_Msg topOneMsg;
    #endregion
    #endregion
}
