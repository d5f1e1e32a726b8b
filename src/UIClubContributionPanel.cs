/*
 * Shows the three daily contribution options and the club score boxes, and sends contributions. On
 * open it picks one fee row per type and subscribes to three data types.
 * ReciveClubContributionState redraws everything from the server's state message and keeps it in
 * stateMsg. A contribution or box-claim reply makes OnStateChanged ask for a fresh state, whose
 * answer returns through ReciveClubContributionState. The three buttons map to Contribute with
 * slot indices 0 to 2.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Club contribution: three ways to contribute (the club fee rows of types 1 to 3), each once a day,
/// and the club score boxes that the contributions fill.
/// </summary>
public class UIClubContributionPanel : UIPanelCtrlBase
{
    public UILabel[] lblContributes = new UILabel[3];
    public UIButton3[] btnContributes = new UIButton3[3];
    public UILabel lblScore;
    public UIClubScoreBox[] scoreBoxes;

    private GC_Get_Contribute_State_Msg stateMsg;
    private List<ClubFeeTemplateVO> contributeList = new List<ClubFeeTemplateVO>();

    protected override void _OnOpen(params object[] obj)
    {
        contributeList.Clear();
        // Slot i holds the first row of type i+1. A type with no rows stores null, so
        // contributeList stays index-aligned with the labels and buttons.
        for (int type = 1; type <= lblContributes.Length; type++)
        {
            List<ClubFeeTemplateVO> list = new List<ClubFeeTemplateVO>();
            StaticDataCenter.GetClubFeeTemplateVOByType(ref list, type);
            contributeList.Add(list.Count > 0 ? list[0] : null);
        }
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION_STATE, ReciveClubContributionState);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION, OnStateChanged);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SCORE_REWARD, OnStateChanged);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION_STATE, ReciveClubContributionState);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION, OnStateChanged);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SCORE_REWARD, OnStateChanged);
    }

    public void ReciveClubContributionState(params object[] objs)
    {
        if (objs.Length == 0 || !(objs[0] is GC_Get_Contribute_State_Msg))
        {
            return;
        }
        stateMsg = (GC_Get_Contribute_State_Msg)objs[0];
        lblScore.text = stateMsg.scoreLv.ToString();

        for (int i = 0; i < lblContributes.Length; i++)
        {
            ClubFeeTemplateVO vo = contributeList[i];
            // A slot is done when its feeID is in the finished list. Its button is enabled only
            // for a present row that is not done; an empty slot gets an empty label and a disabled
            // button.
            bool done = vo != null && stateMsg.contributeFinishIdList.Contains(vo.feeID);
            lblContributes[i].text = vo == null ? string.Empty : string.Format("{0} {1} +{2}", StormLocalization.Get(vo.feeName), vo.costNum, vo.clubexp);
            btnContributes[i].SetState(vo != null && !done);
        }

        ClubScoreTemplateVO[] scores = ClubScoreTemplateVODataCenter.instance.array;
        // Box i shows row i of the template array, in array order. Boxes beyond the number of rows
        // are hidden.
        for (int i = 0; i < scoreBoxes.Length; i++)
        {
            scoreBoxes[i].gameObject.SetActive(i < scores.Length);
            if (i >= scores.Length)
            {
                continue;
            }
            ClubScoreData data = new ClubScoreData();
            data.tmpl = scores[i];
            // Claimed wins over reached. For example, with scoreLv 120 and no claim, a box of
            // grade 100 is Reached and one of grade 150 is UnReach.
            if (stateMsg.rewardScoreIdList.Contains(scores[i].scoreID))
                data.state = ClubScoreRewardState.Finished;
            else if (stateMsg.scoreLv >= scores[i].scoreGrade)
                data.state = ClubScoreRewardState.Reached;
            else
                data.state = ClubScoreRewardState.UnReach;
            scoreBoxes[i].SetData(data);
        }
    }

    /// <summary>
    /// A contribution or an opened box changes the state, so it is asked for again.
    /// </summary>
    void OnStateChanged(params object[] objs)
    {
        // Nothing is re-requested until a first state message has arrived.
        if (objs.Length > 0 && stateMsg != null)
        {
            ClubCGMessage.CG_Get_Contribute_State(ClubDataCenter.clubInfo.id);
        }
    }

    void Contribute(int index)
    {
        ClubFeeTemplateVO vo = contributeList[index];
        // Repeats the checks behind the button state, so a click on a done or empty slot, or one
        // made before any state has arrived, sends nothing.
        if (vo == null || stateMsg == null || stateMsg.contributeFinishIdList.Contains(vo.feeID))
        {
            return;
        }
        ClubCGMessage.CG_Contribution(vo.feeID, ClubDataCenter.clubInfo.id);
    }

    public void OnContribute1Clicked()
    {
        Contribute(0);
    }

    public void OnContribute2Clicked()
    {
        Contribute(1);
    }

    public void OnContribute3Clicked()
    {
        Contribute(2);
    }
}
