/*
 * Shows the rewards and claim state of one club score box and lets the player claim it. The owner
 * passes the box through SetInfo, which fills the grade label, up to four reward icons, the claim
 * button and the claimed mark. A click sends a claim request only while the box is Reached. The
 * CLUB_SCORE_REWARD callback, registered on open and removed on close, closes the panel when the
 * reply names this box's scoreID.
 */
using UnityEngine;

/// <summary>
/// Rewards of one club score box; a box whose score is reached can be opened here.
/// </summary>
public class UIClubBoxRewardPanel : UIPanelCtrlBase
{
    public UILabel lblScore;
    public UIIconCtrl[] rewardIcons = new UIIconCtrl[4];
    public UIButton3 btnGet;
    public GameObject gotMark;

    private ClubScoreData data;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_SCORE_REWARD, OnScoreRewardGot);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SCORE_REWARD, OnScoreRewardGot);
    }

    public void SetInfo(ClubScoreData data)
    {
        this.data = data;
        ClubScoreTemplateVO tmpl = data.tmpl;
        lblScore.text = tmpl.scoreGrade.ToString();
        // Each row is {type, id, count}. A row whose type is 0 is an empty slot, and its icon is
        // hidden.
        int[,] rewards = { { tmpl.rewardType1, tmpl.rewardID1, tmpl.rewardNum1 }, { tmpl.rewardType2, tmpl.rewardID2, tmpl.rewardNum2 },
            { tmpl.rewardType3, tmpl.rewardID3, tmpl.rewardNum3 }, { tmpl.rewardType4, tmpl.rewardID4, tmpl.rewardNum4 } };
        for (int i = 0; i < rewardIcons.Length; i++)
        {
            bool show = i < rewards.GetLength(0) && rewards[i, 0] != 0;
            rewardIcons[i].gameObject.SetActive(show);
            if (show)
            {
                // UIIconCtrl.SetInfo takes the id before the type, so the columns are passed in
                // the order 1, 0, 2.
                rewardIcons[i].SetInfo(rewards[i, 1], rewards[i, 0], rewards[i, 2]);
            }
        }
        // Finished hides the button and shows the claimed mark. Reached enables the button.
        // UnReach shows it disabled.
        btnGet.gameObject.SetActive(data.state != ClubScoreRewardState.Finished);
        btnGet.SetState(data.state == ClubScoreRewardState.Reached);
        gotMark.SetActive(data.state == ClubScoreRewardState.Finished);
    }

    public void OnGetBtnClicked()
    {
        if (data == null || data.state != ClubScoreRewardState.Reached)
        {
            return;
        }
        ClubCGMessage.CG_Get_Score_Reward(data.tmpl.scoreID, ClubDataCenter.clubInfo.id);
    }

    void OnScoreRewardGot(params object[] objs)
    {
        // Replies for other boxes are ignored, so only claiming this box closes the panel.
        GC_Get_Score_Reward_Msg msg = objs.Length > 0 ? objs[0] as GC_Get_Score_Reward_Msg : null;
        if (msg != null && data != null && msg.scoreId == data.tmpl.scoreID)
        {
            uimgr.ClosePanel(_panelID);
        }
    }
}
