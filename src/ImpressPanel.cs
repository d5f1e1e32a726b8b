/*
 * Drives the Impress page's three tabs: worship, ballot and ranks. The latest reply for each tab
 * is kept in static fields, so it outlives the panel and is drawn at once when its tab is
 * selected, while a fresh request goes out. The static receivers store each new reply and redraw
 * only while an opened panel is registered in instance. Worship and ballot results pop a tip and
 * re-request their tab's data, so the page refreshes through the matching show receiver.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Impress: worship the top players for a reward, take part in the ballot and see the ballot
/// ranks. The server's replies arrive through the static receivers and are kept for the page.
/// </summary>
public class ImpressPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_WORSHIP = 0;
    public const int TAB_INDEX_BALLOT = 1;
    public const int TAB_INDEX_RANKS = 2;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose; while it is null, replies are only stored.
    /// </summary>
    public static ImpressPanel instance;

    static GC_Show_Worship_Msg worshipInfo;
    static GC_Show_Ballot_Msg ballotInfo;
    static GC_Show_Ranks_Msg ranksInfo;

    public UITabCtrl tabCtrl;
    public GameObject worshipGroup;
    public GameObject ballotGroup;
    public GameObject ranksGroup;
    public UILabel lblWorshipTimes;
    public UILabel lblBallotList;
    public UIButton3 btnBallot;
    public UILabel lblRankList;

    public static void ReceiveImpressInfoFromServer(GC_Show_Worship_Msg msg)
    {
        worshipInfo = msg;
        if (instance != null)
        {
            instance.ShowWorship();
        }
    }

    public static void ReceiveImpressResultFromServer(GC_Worship_Msg msg)
    {
        // The result message's fields are not read; the follow-up CG_Show_Worship reply updates
        // the count through ReceiveImpressInfoFromServer.
        UIPopTipsManager.PopText(StormLocalization.Get("Impress_Worship_Success"), true, "ffffff");
        ImpressCGMessage.CG_Show_Worship();
    }

    public static void ReceiveShowBallotFromServer(GC_Show_Ballot_Msg msg)
    {
        ballotInfo = msg;
        if (instance != null)
        {
            instance.ShowBallot();
        }
    }

    public static void ReceiveBallotResultFromServer(GC_Ballot_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Impress_Ballot_Success"), true, "ffffff");
        ImpressCGMessage.CG_Show_Ballot();
    }

    public static void ReceiveShowRanksFromServer(GC_Show_Ranks_Msg msg)
    {
        ranksInfo = msg;
        if (instance != null)
        {
            instance.ShowRanks();
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        tabCtrl.SelectTab(TAB_INDEX_WORSHIP);
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    /// <summary>
    /// Each tab asks the server for its data again and shows what is kept meanwhile.
    /// </summary>
    public void OnTabSelected(int select)
    {
        // Exactly one group is active for 0, 1 or 2; any other index hides all three and sends
        // nothing.
        worshipGroup.SetActive(select == TAB_INDEX_WORSHIP);
        ballotGroup.SetActive(select == TAB_INDEX_BALLOT);
        ranksGroup.SetActive(select == TAB_INDEX_RANKS);
        if (select == TAB_INDEX_WORSHIP)
        {
            // Cached data is drawn before the request, so a tab seen earlier shows its last reply
            // until the new one arrives.
            ShowWorship();
            ImpressCGMessage.CG_Show_Worship();
        }
        else if (select == TAB_INDEX_BALLOT)
        {
            ShowBallot();
            ImpressCGMessage.CG_Show_Ballot();
        }
        else if (select == TAB_INDEX_RANKS)
        {
            ShowRanks();
            ImpressCGMessage.CG_Show_Ranks();
        }
    }

    void ShowWorship()
    {
        // Before any reply has arrived, the label is empty rather than showing zero.
        lblWorshipTimes.text = worshipInfo == null ? string.Empty : worshipInfo.useWorship.ToString();
    }

    void ShowBallot()
    {
        StringBuilder sb = new StringBuilder();
        if (ballotInfo != null)
        {
            foreach (BallotBean bean in ballotInfo.BallotsList)
            {
                sb.AppendLine(string.Format("{0}  {1}", bean.BallotCode, bean.rank));
            }
        }
        // TrimEnd drops the newline that AppendLine leaves after the last row; with no rows the
        // label is empty.
        lblBallotList.text = sb.ToString().TrimEnd();
        // The button is on only when canBallot is exactly 1; with no reply yet, or with 0 or 2, it
        // is off.
        btnBallot.SetState(ballotInfo != null && ballotInfo.canBallot == 1);
    }

    void ShowRanks()
    {
        StringBuilder sb = new StringBuilder();
        if (ranksInfo != null)
        {
            foreach (BallotRankBean bean in ranksInfo.BallotsList)
            {
                sb.AppendLine(string.Format("{0}  {1}  {2}", bean.rank, bean.name, bean.BallotCode));
            }
        }
        lblRankList.text = sb.ToString().TrimEnd();
    }

    public void OnWorshipBtnClicked()
    {
        ImpressCGMessage.CG_Worship();
    }

    public void OnBallotBtnClicked()
    {
        ImpressCGMessage.CG_Ballot();
    }
}
