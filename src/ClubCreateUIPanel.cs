/*
 * Club creation form. On open it puts the string in obj[0] into the name box, first resetting
 * cost, name and join settings only when the static isOpenPanel flag is set. Create checks the
 * name and the diamond balance before sending the name with the join settings. The random button
 * asks the server for a new name.
 */
using UnityEngine;

public class ClubCreateUIPanel : UIPanelCtrlBase
{
    public UIInput inputClubNameTxt;
    public UILabel lblCreatConsume;
    public ClubJoinSettingCtrl joinSettingCtrl;
    private bool isRenamePanelOpen = true;
    /// <summary>
    /// Set true by ClubAddUIPanel before a fresh creation and cleared after InitUI, so later opens
    /// keep the player's join settings.
    /// </summary>
    public static bool isOpenPanel = true;

    protected override void _OnOpen(params object[] obj)
    {
        if (isOpenPanel)
        {
            InitUI();
            isOpenPanel = false;
        }
        // Requires at least one argument, which is cast to string.
        string recommendfightPower = (string)obj[0];
        RefreshName(recommendfightPower);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        isRenamePanelOpen = true;
    }

    protected override void _OnResume()
    {
        // base._OnResume runs once after each close, then is skipped until _OnClose sets the flag
        // again.
        if (isRenamePanelOpen)
        {
            base._OnResume();
            isRenamePanelOpen = false;
        }
    }

    void InitUI()
    {
        lblCreatConsume.text = StaticDataCenter.GetClubConstVO().createMoney.ToString();
        inputClubNameTxt.label.text = string.Empty;
        joinSettingCtrl.SetData(1, -1, 0);
    }

    void RefreshName(string clumName)
    {
        inputClubNameTxt.label.text = clumName;
    }

    public void OnBtnCreatClubOKClicked()
    {
        if (string.IsNullOrEmpty(inputClubNameTxt.label.text))
            return;
        // A name with a line break, or longer than 12 as counted by MUtils.GetCharactorCount, is
        // rejected before the diamond check.
        if (inputClubNameTxt.label.text.Contains("\n") ||
            MUtils.GetCharactorCount(inputClubNameTxt.label.text) > 12)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_WordCountLimit"));
        }
        else if (RoleDataCenter.roleInfoData.roleResBean.diamond<StaticDataCenter.GetClubConstVO().createMoney)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel",0,EItemType.Diamond);
        }
        else
        {
            ClubCGMessage.CG_Create_Club(inputClubNameTxt.label.text, 
                joinSettingCtrl.limitType, 
                joinSettingCtrl.limitLevel, 
                joinSettingCtrl.limitVip);
        }
    }

    public void OnBtnRandomNameClicked()
    {
        ClubCGMessage.CG_ReFresh_Club_Name();
    }

    void OnClick()
    {
        CloseClick();
    }
}
