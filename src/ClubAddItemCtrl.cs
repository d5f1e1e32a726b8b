/*
 * Grid row for one club in the club list. SetInfo reads the row's ClubInfoBean and sets the rank
 * art or number, name, level, member count and join limits, and chooses which of the join or apply
 * buttons shows. Row clicks go to the grid's handler by SendMessage, and both buttons send the
 * same join request for the club id.
 */
using UnityEngine;

public class ClubAddItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgRankBg;
    public UIImageCtrl imgRankIcon;
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblLevel;
    public UIVIPCtrl vipCtrl;
    public UILabel lblMemberCount;
    public UILabel lblLimitLev;
    public UILabel lblLimitInfo;
    public GameObject objStatus;
    public GameObject objAlreadyApply;
    public UIButton btnJoin;
    public UIButton btnApply;

    [HideInInspector]
    public ClubInfoBean clubInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubInfo = (ClubInfoBean)data.mDataBase;
        // Ranks up to 3 index CommonDefine.RankingNum and RankingNumIcon by rank; higher ranks
        // show the number label instead.
        if (clubInfo.rank <= 3)
        {
            lblRank.gameObject.SetActive(false);
            imgRankBg.gameObject.SetActive(true);
            imgRankBg.SetImage(CommonDefine.RankingNum[clubInfo.rank]);
            imgRankIcon.SetImage(CommonDefine.RankingNumIcon[clubInfo.rank]);
        }
        else
        {
            lblRank.gameObject.SetActive(true);
            imgRankBg.gameObject.SetActive(false);
            lblRank.text = clubInfo.rank.ToString();
        }
        lblRank.text = clubInfo.rank.ToString();
        lblName.text = clubInfo.clubName.ToString();
        lblLevel.text = string.Format("Lv.{0}", clubInfo.lv);
        lblMemberCount.text = string.Format("{0}/{1}", clubInfo.memberNum, clubInfo.maxMemberNum);
        // Uses insufficientColor only when the club is exactly full.
        lblMemberCount.color = clubInfo.memberNum == clubInfo.maxMemberNum ?
            CommonDefine.insufficientColor : CommonDefine.sufficientColor;
        lblLimitLev.gameObject.SetActive(!(clubInfo.clubLimitJoinBean.limitCond == 3));
        lblLimitLev.text = string.Format(StormLocalization.Get("Level{0}"), clubInfo.clubLimitJoinBean.limitLv);
        vipCtrl.SetVIP(clubInfo.clubLimitJoinBean.limitVip);
        // Either button shows only when the club is not full and isApply is 0. A limitCond outside
        // 1 to 3 leaves lblLimitInfo and both buttons as the previous SetInfo call left them.
        switch (clubInfo.clubLimitJoinBean.limitCond)
        {
            case 2:
                lblLimitInfo.text = StormLocalization.Get("NEED_APPLY");
                btnJoin.gameObject.SetActive(false);
                btnApply.gameObject.SetActive(clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
                break;
            case 1:
                lblLimitInfo.text = StormLocalization.Get("ALLOW_ANYONE_ENTER");
                btnJoin.gameObject.SetActive(clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
                btnApply.gameObject.SetActive(false);
                break;
            case 3:
                lblLimitInfo.text = StormLocalization.Get("FORBIDDEN_ANYONE_ENTER");
                btnJoin.gameObject.SetActive(false);
                btnApply.gameObject.SetActive(false);
                break;
        }
        objStatus.SetActive(false);
        objAlreadyApply.SetActive(false);
        // A full club shows objStatus even when isApply is 1; objAlreadyApply shows only for clubs
        // that still have room.
        if (clubInfo.memberNum == clubInfo.maxMemberNum)
        {
            objStatus.SetActive(true);
        }
        else if (clubInfo.isApply == 1)
        {
            objAlreadyApply.SetActive(true);
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // DontRequireReceiver keeps a handler without that method from raising an error.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnApplyOrJoinBtnClicked()
    {
        if (clubInfo != null)
            ClubCGMessage.CG_Join_Club(clubInfo.id);
    }
}
