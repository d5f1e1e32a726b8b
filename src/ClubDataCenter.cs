/*
 * Holds the client's club state in static fields and announces changes to listeners. The header
 * data (public info, the player's own info, the notice and the log) is stored and then announced
 * through DynamicDataCenter.ReceiveData, one data type at a time. The member list, the applicant
 * list and the club list are announced through the three static callback delegates instead. The
 * club list is built from pages that are requested one by one and merged in page order.
 * RemoveAllData resets everything when the player leaves the club context.
 */
using System.Collections.Generic;

/// <summary>
/// Static store for the player's club: its public info, the player's own club info and job, the
/// notice, the log, the member and applicant lists and the paged list of all clubs.
/// </summary>
public class ClubDataCenter
{
    public static ClubPublicInfoBean clubInfo = null;
    public static MyInfoBean myInfo = null;
    public static JobTemplateVO myJobTempData = null;
    public static NoticeInfoBean noticeInfo = null;
    public static List<LogInfoBean> clubLogList = new List<LogInfoBean>();

    /// <summary>
    /// Set when the club info arrives on entering the club; the main club panel shows the notice
    /// once and clears it.
    /// </summary>
    public static bool showAnnouncement = false;

    public static ClubMemberInfoBean curSelectedShowDetailMember = null;

    public static List<ClubMemberInfoBean> myClubMemberList = null;
    public static List<ApplyMemberInfoBean> applyClubMemberList = null;
    public static List<ClubInfoBean> showClubInfoLst = null;
    /// <summary>
    /// A SortedDictionary keyed by page number, so the merged showClubInfoLst always follows page
    /// order no matter which page arrives first.
    /// </summary>
    private static SortedDictionary<int, List<ClubInfoBean>> clubInfoPages = new SortedDictionary<int, List<ClubInfoBean>>();

    public static DynamicDataCenter.DataReceiveDelegate clubMemberReceivedCallBack;
    public static DynamicDataCenter.DataReceiveDelegate applyClubMemberReceivedCallBack;
    public static DynamicDataCenter.DataReceiveDelegate clubListReceivedCallBack;

    public static void SetClubPublicInfo(GC_Load_Club_Info_Msg msg)
    {
        noticeInfo = msg.noticeInfo;
        // All three fields are set before any ReceiveData call, so a listener woken by the first
        // notification already sees the notice, personal info and club info from this message.
        SetMyInfo(msg.myInfo);
        clubInfo = msg.clubInfo;
        showAnnouncement = true;

        DynamicDataCenter.ReceiveData(EmDataType.CLUB_NOTICE_INFO);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PERSONAL_INFO);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PUBLIC_INFO);
    }

    public static void UpdateClubPublicInfo(ClubPublicInfoBean info)
    {
        clubInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PUBLIC_INFO);
    }

    public static void UpdateClubPersonalInfo(MyInfoBean info)
    {
        SetMyInfo(info);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PERSONAL_INFO);
    }

    private static void SetMyInfo(MyInfoBean info)
    {
        myInfo = info;
        // The job template is looked up from info.title, so info must not be null. Every path that
        // replaces myInfo also refreshes myJobTempData.
        myJobTempData = JobTemplateVODataCenter.GetTemplateVO(info.title);
    }

    public static void UpdateClubNoticeInfo(NoticeInfoBean info)
    {
        noticeInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_NOTICE_INFO);
    }

    public static void UpdateClubLogInfo(List<LogInfoBean> logInfoList)
    {
        // Replaces the list reference outright, so a listener holding the old list will not see
        // later single-line inserts.
        clubLogList = logInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, clubLogList);
    }

    /// <summary>
    /// A new log line goes first, the list is kept newest first.
    /// </summary>
    public static void UpdateClubLogSingleInfo(LogInfoBean logInfo)
    {
        // Inserting at index 0 keeps the newest entry first. For example, with list [B, A], adding
        // C gives [C, B, A].
        clubLogList.Insert(0, logInfo);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, clubLogList);
    }

    public static bool IsClubFunctionOpened(int functionID)
    {
        if (clubInfo == null)
            return false;
        ClubFunctionTemplateVO vo = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID, false);
        // A function with no template counts as opened. Otherwise the club level must reach
        // openLv: with openLv 3, level 2 gives false and level 3 gives true.
        return vo == null || clubInfo.lv >= vo.openLv;
    }

    #region 门派列表

    /// <summary>
    /// Pages are 1-based and each is asked for once; page 0 or below is skipped.
    /// </summary>
    public static void RequestPageClubInfo(short page)
    {
        // A page that is already stored is never requested again, so a page is only refreshed
        // after RemoveAllData clears clubInfoPages.
        if (page < 1 || clubInfoPages.ContainsKey(page))
            return;
        ClubCGMessage.CG_Get_Club_List(page);
    }

    public static void AddClubInfoBean(int page, List<ClubInfoBean> clubList)
    {
        // Stores or replaces this page and rebuilds the whole list. For example, with pages 1 and
        // 3 held, page 2 arriving gives the order 1, 2, 3.
        clubInfoPages[page] = clubList;
        showClubInfoLst = new List<ClubInfoBean>();
        foreach (List<ClubInfoBean> list in clubInfoPages.Values)
            showClubInfoLst.AddRange(list);

        if (clubListReceivedCallBack != null)
            clubListReceivedCallBack();
    }

    /// <summary>
    /// Marks the listed club as applied to.
    /// </summary>
    public static void UpdateClubInfoBeanState(int clubId)
    {
        if (showClubInfoLst == null)
            return;
        foreach (ClubInfoBean info in showClubInfoLst)
        {
            // Every listed entry with this ID is marked, and the list callback then fires so views
            // can redraw.
            if (info.id == clubId)
                info.isApply = 1;
        }
        if (clubListReceivedCallBack != null)
            clubListReceivedCallBack();
    }

    #endregion

    #region 成员与申请

    /// <summary>
    /// Without isForce a list already received is handed to the listeners at once.
    /// </summary>
    public static void RequestClubMemberLstInfo(bool isForce)
    {
        if (!isForce && myClubMemberList != null)
        {
            if (clubMemberReceivedCallBack != null)
                clubMemberReceivedCallBack();
            return;
        }
        // Needs clubInfo to be set, because its id is read to build the request.
        ClubCGMessage.CG_Get_Club_Member_Info(clubInfo.id);
    }

    public static void SetClubMemberList(List<ClubMemberInfoBean> clubMemberList)
    {
        myClubMemberList = clubMemberList;
        if (clubMemberReceivedCallBack != null)
            clubMemberReceivedCallBack();
    }

    public static void RequestApplyClubMemberInfo(bool isForce)
    {
        if (!isForce && applyClubMemberList != null)
        {
            if (applyClubMemberReceivedCallBack != null)
                applyClubMemberReceivedCallBack();
            return;
        }
        // Same rule as the member list: clubInfo must be set before a forced or first request.
        ClubCGMessage.CG_Get_Apply_Info(clubInfo.id);
    }

    public static void SetApplyClubMemberList(List<ApplyMemberInfoBean> applyMemberList)
    {
        applyClubMemberList = applyMemberList;
        if (applyClubMemberReceivedCallBack != null)
            applyClubMemberReceivedCallBack();
    }

    #endregion

    #region 贡献与排行

    /// <summary>
    /// The contribution and rank replies are not stored here; they are passed straight to
    /// DynamicDataCenter listeners. ClubShowRank also keeps its message in RankingDataCenter.
    /// </summary>
    public static void GetContributState(GC_Get_Contribute_State_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION_STATE, msg);
    }

    public static void GetScoreReward(GC_Get_Score_Reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_SCORE_REWARD, msg);
    }

    public static void GetContribution(GC_Contribution_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION, msg);
    }

    public static void ClubShowRank(GC_Show_Club_Rank_Msg msg)
    {
        RankingDataCenter.clubRankingData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_SHOW_RANK, msg);
    }

    #endregion

    public static void RemoveAllData()
    {
        clubInfo = null;
        myInfo = null;
        myJobTempData = null;
        noticeInfo = null;
        // The log is reset to an empty list rather than null, so UpdateClubLogSingleInfo still
        // works straight after a reset.
        clubLogList = new List<LogInfoBean>();
        showAnnouncement = false;
        curSelectedShowDetailMember = null;
        myClubMemberList = null;
        applyClubMemberList = null;
        showClubInfoLst = null;
        // Emptying the pages lets RequestPageClubInfo ask for every page again.
        clubInfoPages.Clear();

        // Only these four data types lose their data and callbacks here. The contribution and rank
        // types, and the three callback fields, are left as they are.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PUBLIC_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PERSONAL_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_NOTICE_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_LOG_INFO);
    }
}
