/*
 * Renders one club member row. SetInfo casts the grid item's data to a member bean, looks up the
 * job name and marks the viewer's own row. It then fills level, contribution, VIP and last-login
 * text. OnClick forwards the item to the handler object set on the grid, by method name.
 */
using UnityEngine;

public class ClubMemberItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblJob;
    public UILabel lblGX;
    public UILabel lblYesterdayAttribution;
    public UILabel lblTodayAttribution;
    public UILabel lblLastLogin;
    public UIVIPCtrl vipCtrl;
    public GameObject selfMarkGo;

    [HideInInspector]
    public ClubMemberInfoBean clubMemberInfo;
    private JobTemplateVO jobTempData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubMemberInfo = (ClubMemberInfoBean)data.mDataBase;
        jobTempData = JobTemplateVODataCenter.GetTemplateVO(clubMemberInfo.title);
        // With no job template the job label keeps its current text.
        if (jobTempData != null)
        {
            lblJob.text = StormLocalization.Get(jobTempData.nameID);
        }
        selfMarkGo.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.roleKey == clubMemberInfo.uid);
        imgHead.SetImage(clubMemberInfo.headIcon);
        lblName.text = clubMemberInfo.roleName.ToString();
        lblLevel.text = string.Format("Lv.{0}", clubMemberInfo.roleLv);
        lblGX.text = clubMemberInfo.totalContribute.ToString();
        lblYesterdayAttribution.text = clubMemberInfo.yestContribute.ToString();
        lblTodayAttribution.text = clubMemberInfo.todayContribute.ToString();
        vipCtrl.SetVIP((int)clubMemberInfo.vipLv);

        if (clubMemberInfo.isOnline == 1)
        {
            lblLastLogin.text = StormLocalization.Get("Club_Member_Online");
        }
        else
        {
            // Shows the first nonzero value of days, hours and minutes. When all are 0,
            // lblLastLogin is not updated.
            int days = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.DAY);
            int hour = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.HOUR);
            int minutes = MUtils.GetTimeDurationCompareNow(clubMemberInfo.lastLoginTime, EmTimeType.MINUTE);
            if (days > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}days_Before"), days);
            }
            else if (hour > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}hours_Before"), hour);
            }
            else if (minutes > 0)
            {
                lblLastLogin.text = string.Format(StormLocalization.Get("Club_Offline_{0}minutes_Before"), minutes);
            }
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // SendMessage calls the named method on the components of handleObject, passing this
            // item. DontRequireReceiver suppresses the error when none of them has it.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
