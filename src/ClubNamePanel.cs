/*
 * Renames the club for a diamond fee. Opening shows the cost and publishes the panel through the
 * static instance, which closing clears. OK validates the name and sends the rename request.
 * OnNameSucceed, reached through instance, closes the panel and shows the success tip.
 */
using UnityEngine;

public class ClubNamePanel : UIPanelCtrlBase
{
    public static ClubNamePanel instance;

    public UILabel labelCost;
    public UIInput inputName;
    
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        labelCost.text = StaticDataCenter.GetClubConstVO().costMoney.ToString();
        inputName.defaultText = StormLocalization.Get("ClubRename_DefaultText");
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    //点击确定按钮进行改名
    public void OnOkBtnClicked()
    {
        string newClubName = inputName.value;
        // Checks run in order (empty, too long, unchanged, too few diamonds), and the first
        // failure stops the rename. Too few diamonds opens the material origin panel on its free
        // tab.
        if (string.IsNullOrEmpty(newClubName))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_NoInput"), true);
            return;
        }

        // Twelve counted units allows, for example, six Chinese characters or twelve Latin ones.
        if (MUtils.GetCharactorCount(newClubName) > 12)//中文会算成2个字符
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_WordCountLimit"), true);
            return;
        }

        if (newClubName.Equals(ClubDataCenter.clubInfo.clubName))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_SameWithCur"), true);
            return;
        }

        if (RoleDataCenter.roleInfoData.roleResBean.diamond < StaticDataCenter.GetClubConstVO().costMoney)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", (int)EmMaterialOriginPanelTab.FreeGet, EItemType.Diamond);
            return;
        }

        ClubCGMessage.CG_Modify_Club_Name(newClubName, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }

    //处理CG_Modify_Club_Name消息返回
    public void OnNameSucceed()
    {
        CloseClick();
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
    }
    private void OnClick()
    {
        CloseClick();
    }
}
