/*
 * Shows one pending join applicant in a grid cell. SetInfo stores the applicant bean and shows the
 * accept and reject buttons only where the viewer's job grants each right. The handlers send the
 * applicant's uid with the viewer's club id.
 */
using UnityEngine;

public class ClubMemberCheckItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ApplyMemberInfoBean clubMemberInfo;

    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFightVal;
    public UIVIPCtrl vipCtrl;
    public UIButton3 btnRefuse;
    public UIButton3 btnAgreen;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubMemberInfo = (ApplyMemberInfoBean)data.mDataBase; 
        imgHead.SetImage(clubMemberInfo.headIcon);
        lblName.text = clubMemberInfo.roleName.ToString();
        lblLevel.text =string.Format("Lv.{0}", clubMemberInfo.roleLv);
        lblFightVal.text =clubMemberInfo.fightPower.ToString() ;
        btnAgreen.gameObject.SetActive(ClubDataCenter.myJobTempData.agree == 1);    // 军团申请处理:同意
        btnRefuse.gameObject.SetActive(ClubDataCenter.myJobTempData.refuse == 1);   // 军团申请处理:拒绝
        vipCtrl.SetVIP((int)clubMemberInfo.vipLv);
    }

    public void OnRefuseApplyBtnClicked()
    {
        // 拒绝申请人加入军团
        System.Collections.Generic.List<long> list = new System.Collections.Generic.List<long>();
        list.Add(clubMemberInfo.uid);
        ClubCGMessage.CG_Reject_Apply(list, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }

    public void OnAgreenApplyBtnClicked()
    {
        // 同意申请人加入军团
        ClubCGMessage.CG_Accept_Apply(clubMemberInfo.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }
}
