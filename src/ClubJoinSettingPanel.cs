/*
 * Edits the club's join rules and its declaration. Opening fills the declaration input and enables
 * its collider and tip only when the viewer's job allows declaration edits. It then loads the
 * stored limits into the settings control. OK sends a modify request only if a limit changed and
 * otherwise closes. The declaration is validated and sent on its own when input finishes.
 */
using UnityEngine;

public class ClubJoinSettingPanel : UIPanelCtrlBase
{
    public ClubJoinSettingCtrl settingCtrl;
    public UIInput inputDeclaration;
    public GameObject inputTip; // 只有管理员才有修改权限的提示

    protected override void _OnOpen(params object[] obj)
    {
        inputDeclaration.value = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.notice) ? StormLocalization.Get("ClubNotice_Default") : ClubDataCenter.noticeInfo.notice;
        inputDeclaration.defaultText = inputDeclaration.value;
        inputDeclaration.GetComponent<BoxCollider>().enabled = ClubDataCenter.myJobTempData.declaration == 1;
        inputTip.SetActive(ClubDataCenter.myJobTempData.declaration == 1);
        settingCtrl.SetData((int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond,
                            (int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv,
                            (int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip);
    }

    protected override void _OnClose()
    {

    }

    public void OnOkBtnClicked()
    {
        // Compares the control's edited values with the stored club limits. After sending, this
        // method leaves the panel open.
        if (settingCtrl.limitType != ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond ||
                settingCtrl.limitLevel != ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv ||
                settingCtrl.limitVip != ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip)
        {
            ClubCGMessage.CG_Modify_Club_Apply(settingCtrl.limitType, settingCtrl.limitLevel,
                    RoleDataCenter.roleInfoData.roleInfoBean.clubId, settingCtrl.limitVip);
        }
        else
        {
            CloseClick();
        }
    }

    // 完成回调函数
    public void OnDeclarationModified()
    {
        string newDeclaration = inputDeclaration.value;
        newDeclaration = newDeclaration.Replace('\n', ' ');
        if (string.IsNullOrEmpty(newDeclaration))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InputCannotBeEmpty"), true);
            return;
        }

        // An unchanged declaration only shows the success tip, sends nothing and keeps the panel
        // open.
        if (ClubDataCenter.noticeInfo.notice == newDeclaration)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
            return;
        }
        
        // For example, a declarationCount of 40 allows a counted length of 80.
        if (MUtils.GetCharactorCount(newDeclaration) > StaticDataCenter.GetClubConstVO().declarationCount * 2)// 中文会算成2个字符
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubNotice_MaxWords"), true);
            return;
        }
        
        ClubCGMessage.CG_Modify_Club_Notice(newDeclaration, ClubDataCenter.clubInfo.id);
    }

    private void OnClick()
    {
        CloseClick();
    }
}
