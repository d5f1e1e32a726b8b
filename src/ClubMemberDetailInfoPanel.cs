/*
 * Shows the member stored in ClubDataCenter.curSelectedShowDetailMember: profile labels,
 * last-login text, the action buttons the viewer's job allows, and heroes from
 * OtherPlayerDataCenter. If either source is null, that part is skipped. A hero click sends the
 * member's uid with the hero key. Each of the remove, transfer, demote and appoint handlers first
 * asks for confirmation and sends its club message only from the confirm callback.
 */
using UnityEngine;

public class ClubMemberDetailInfoPanel : UIPanelCtrlBase
{
    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFightVal;
    public UILabel lblJob;
    public UILabel lblGX;
    public UILabel lblLastLoginTime;
    public UIButton3 btnRemoveFromClub;
    public UIButton3 btnSetAsClubLeader;
    public UIButton3 btnJiangZhi;
    public UIButton3 btnRenMing;

    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;

     protected override void _OnOpen(params object[] obj)
     {
         this.SetBaseMemberData();
         SetGridData();
     }
     public void SetBaseMemberData()
     {
         // With no member selected, labels and buttons keep whatever they showed before.
         if (ClubDataCenter.curSelectedShowDetailMember == null)
         {
             return;
         }
         
         // The member's title selects the job template, which supplies the job name and feeds the
         // button rules below.
         JobTemplateVO tempVO = JobTemplateVODataCenter.GetTemplateVO(ClubDataCenter.curSelectedShowDetailMember.title);
         lblJob.text = StormLocalization.Get(tempVO.nameID);
         imgHead.SetImage(ClubDataCenter.curSelectedShowDetailMember.headIcon);
         lblName.text = ClubDataCenter.curSelectedShowDetailMember.roleName.ToString();
         lblLevel.text = string.Format("Lv.{0}", ClubDataCenter.curSelectedShowDetailMember.roleLv);
         lblFightVal.text = ClubDataCenter.curSelectedShowDetailMember.fightPower.ToString();
         lblGX.text = ClubDataCenter.curSelectedShowDetailMember.totalContribute.ToString();
         if (ClubDataCenter.curSelectedShowDetailMember.isOnline == 1)
         {
             lblLastLoginTime.text = StormLocalization.Get("Club_Member_Online");
         }
         else
         {
             // Each duration is computed in its own unit, and the first nonzero one of days, hours
             // and minutes is shown. If all three are 0, the label keeps its previous text.
             int days = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.DAY);
             int hour = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.HOUR);
             int minutes = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.MINUTE);
             if (days > 0)
             {
                 lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}days_Before"), days);
             }
             else if (hour > 0)
             {
                 lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}hours_Before"), hour);
             }
             else if (minutes > 0)
             {
                 lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}minutes_Before"), minutes);
             }
         }
         // Removal needs a job ID lower than the target's title, the expel right, and a target
         // other than the viewer. Every button below also hides for the viewer's own entry.
         btnRemoveFromClub.gameObject.SetActive(ClubDataCenter.myJobTempData.jobID < ClubDataCenter.curSelectedShowDetailMember.title
                                                && ClubDataCenter.myJobTempData.expel == 1
                                                && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
         btnSetAsClubLeader.gameObject.SetActive(ClubDataCenter.myJobTempData.demise == 1
                                                && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
         // Demote shows only for a target whose job is CJ_Leader1, and appoint only for one whose
         // job is not, so at most one of the two is visible.
         btnJiangZhi.gameObject.SetActive(ClubDataCenter.myJobTempData.demotion == 1 && tempVO.jobID == (int)EmClubJob.CJ_Leader1
                                                && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
         btnRenMing.gameObject.SetActive(ClubDataCenter.myJobTempData.appoint == 1 && tempVO.jobID != (int)EmClubJob.CJ_Leader1
                                                && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
    }

     // 设置上阵英雄
     public void SetGridData()
     {
         // Clears first, so a null othersInfo leaves the grid empty instead of showing earlier
         // heroes.
         heroListGrid.ClearObjList();
         ArenaInfo othersInfo = OtherPlayerDataCenter.othersInfo;
         if (othersInfo == null)
         {
             return;
         }
         heroListGrid.SetInfoList<ArenaHeroInfo>(othersInfo.arenaHeroList, heroItemPerfab, false, false);
         // Grid clicks reach onItemClick by method name through this game object.
         heroListGrid.SetCallBackFunction(this.gameObject, "onItemClick", true);
     }
     private void onItemClick(ArenaHeroItemCtrl data)
     {
         if (data == null || ClubDataCenter.curSelectedShowDetailMember == null)
         {
             return;
         }
         ArenaCGMessage.CG_Select_RoleHero(ClubDataCenter.curSelectedShowDetailMember.uid, data.mHeroKey);
     }

     /// <summary>
     /// 从军团中剔除成员
     /// </summary>
     public void onRemoveFromClubClick(ArenaHeroItemCtrl data)
     {
         // The lambda reads the selected member when confirmation happens, so it acts on whoever
         // is selected at that moment.
         MUtils.ShowNotice(string.Format(StormLocalization.Get("Club_Remove_Member_From_Club"), ClubDataCenter.curSelectedShowDetailMember.roleName),
                           ()=>
                        {
                             // RemoveFromClubSucceed
                                ClubCGMessage.CG_Evict_Club(ClubDataCenter.curSelectedShowDetailMember.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
                         });
     }

     public void onSetAsLeaderClick(ArenaHeroItemCtrl data)
     {
         // The target qualifies by meeting either the create level or the create VIP level. For
         // example, level 30 against a create level of 25 passes whatever the VIP level.
         if (ClubDataCenter.curSelectedShowDetailMember.roleLv >= StaticDataCenter.GetClubConstVO().createLv || ClubDataCenter.curSelectedShowDetailMember.vipLv >= StaticDataCenter.GetClubConstVO().createVip)
         {
             MUtils.ShowNotice(StormLocalization.Get("Club_SetAsLeader_ConfirmNotice"),
                               () =>
                                   {
                                       // SetAsLeaderSucceed
                                       ClubCGMessage.CG_Abdicate_Club(ClubDataCenter.curSelectedShowDetailMember.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
                                   });
         }
         else
         {
             // Passes the VIP requirement as the first format argument and the level requirement
             // as the second.
             UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_SetAsLeaderLeader_LevelLess"), StaticDataCenter.GetClubConstVO().createVip, StaticDataCenter.GetClubConstVO().createLv));
         }
     }

     public void onJiangZhiClick(ArenaHeroItemCtrl data)
     {
         MUtils.ShowNotice(string.Format(StormLocalization.Get("Club_Confirm_Remove_SecondLeader"), ClubDataCenter.curSelectedShowDetailMember.roleName),
                           () =>
                               {
                                   // The argument order here is club id then member uid, the
                                   // reverse of CG_Evict_Club.
                                   ClubCGMessage.CG_Cancle_ViceLead(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubDataCenter.curSelectedShowDetailMember.uid);
                               });
     }

     public void onRenMingClick(ArenaHeroItemCtrl data)
     {
         MUtils.ShowNotice(string.Format(StormLocalization.Get("Club_Confirm_RenMing_SecondLeader"), ClubDataCenter.curSelectedShowDetailMember.roleName),
                           () =>
                               {
                                   ClubCGMessage.CG_Appoint_ViceLead(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubDataCenter.curSelectedShowDetailMember.uid);
                               });
     }
}
